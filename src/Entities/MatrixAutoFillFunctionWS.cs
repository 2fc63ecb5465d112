using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Editable copy of a MatrixAutoFillFunction row. MatrixAutoFillValues is its tracked child
	/// collection.
	/// </summary>
	public class MatrixAutoFillFunctionWS : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			   PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Käyttöliittymän oma MatrixAutoFillFunction entiteetti
		/// </summary>
		public MatrixAutoFillFunction Entity { get; private set; }

		public MatrixAutoFillFunctionWS(MatrixAutoFillFunction entity)
		{
            Entity = entity;
			Init();
		}

		private void Init()
		{
			// Setters run before any handler can be attached, so nothing is raised here.
			Id = Entity.Id;
			IsForEnumTest = Entity.IsForEnumTest;
			ExePath = Entity.ExePath;
			ClassPath = Entity.ClassPath;
		}

		/// <summary>
		/// Päivittää muutokset tietokantaan
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.IsForEnumTest = IsForEnumTest;
			Entity.ExePath = ExePath;
			Entity.ClassPath = ClassPath;
			// The function is saved first so that a new function has its key before added values
			// are attached to it.
			Entity.Save();
			Init();
			UpdateFK();
		}

		/// <summary>
		/// Lightweight versio, joka ei syötä tietokantaan muutoksia (käytetään batch inserteissä)
		/// </summary>
		public void UpdateLite()
		{
			// Field copy only: there is no Save, and added or removed values stay pending.
			Entity.Id = Id;
			Entity.IsForEnumTest = IsForEnumTest;
			Entity.ExePath = ExePath;
			Entity.ClassPath = ClassPath;
		}

		/// <summary>
		/// Uuden instanssin luonti
		/// </summary>
		public MatrixAutoFillFunctionWS()
		{
            Entity = new MatrixAutoFillFunction();
			Init();
		}

		/// <summary>
		/// Hakee kyseisen entiteetin kentät
		/// </summary>
		public IList<IColumn> Columns 
		{ 
			get
            {
                return Entity.Columns;
            }
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			if (Entity != null)
			{
				return Entity.ToString();
			}
			return base.ToString();
		}

		public ICollection<MatrixAutoFillValue> MatrixAutoFillValues
		{
            get
            {
                // The collection is created on first read. An unread collection means UpdateFK
                // writes nothing for the values.
                if (MatrixAutoFillValuesList == null)
                {
                    MatrixAutoFillValuesList = new ChangesCollection<MatrixAutoFillValue>(Entity.MatrixAutoFillValues);
                }
                return MatrixAutoFillValuesList;
            }
		}

        private ChangesCollection<MatrixAutoFillValue> MatrixAutoFillValuesList;

		private void UpdateFK()
		{
            if (MatrixAutoFillValuesList != null)
            {
                // Removed values are deleted before added ones are saved.
                foreach (var obj in MatrixAutoFillValuesList.RemovedList)
                {
				    obj.Delete();
                }
                foreach (var obj in MatrixAutoFillValuesList.AddedList)
                {
				    // Each added value's parent is set to this function before it is saved.
				    obj.MatrixAutoFillFunction = Entity;
                    obj.Save();
                }
            }
		}

		long idValue;
		/// <summary>
		/// Pääavain
		/// </summary>
		public long Id
		{
			get
			{
				return idValue;
			}
			set
			{
				if (idValue != value)
				{
					idValue = value;
					OnPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Kept as an int. The wrapper copies it as is and checks no range.
		/// </summary>
		int isForEnumTestValue;
		/// <summary>
		/// Onko funktio Enumtestejä varten? (true/false)
		/// </summary>
		public int IsForEnumTest
		{
			get
			{
				return isForEnumTestValue;
			}
			set
			{
				if (isForEnumTestValue != value)
				{
					isForEnumTestValue = value;
					OnPropertyChanged("IsForEnumTest");
				}
			}
		}

		string exePathValue;
		/// <summary>
		/// Ko. jar-tiedoston paikka, jota klassin funktio hyödyntää esim. Rscript.exe
		/// </summary>
		public string ExePath
		{
			get
			{
				return exePathValue;
			}
			set
			{
				if (exePathValue != value)
				{
					exePathValue = value;
					OnPropertyChanged("ExePath");
				}
			}
		}

		string classPathValue;
		/// <summary>
		/// InterpretationWSFunctions.cs luokan funktiontunniste (esim. 'rScriptEnumCount')
		/// </summary>
		public string ClassPath
		{
			get
			{
				return classPathValue;
			}
			set
			{
				if (classPathValue != value)
				{
					classPathValue = value;
					OnPropertyChanged("ClassPath");
				}
			}
		}
	}
}
