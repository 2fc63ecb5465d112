using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Editable copy of a MatrixAutoFillValue row. It holds one reference to an enumerable value
	/// and one to its auto-fill function, and it tracks no child collections.
	/// </summary>
	public class MatrixAutoFillValueWS : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			   PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Käyttöliittymän oma MatrixAutoFillValue entiteetti
		/// </summary>
		public MatrixAutoFillValue Entity { get; private set; }

		public MatrixAutoFillValueWS(MatrixAutoFillValue entity)
		{
            Entity = entity;
			Init();
		}

		private void Init()
		{
			// This runs before any handler can be attached, so the initial copy raises nothing.
			Id = Entity.Id;
			IdEnumerableValue = Entity.IdEnumerableValue;
			IdMatrixAutoFillFunction = Entity.IdMatrixAutoFillFunction;
			ValueCode = Entity.ValueCode;
		}

		/// <summary>
		/// Päivittää muutokset tietokantaan
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.IdEnumerableValue = IdEnumerableValue;
			Entity.IdMatrixAutoFillFunction = IdMatrixAutoFillFunction;
			Entity.ValueCode = ValueCode;
			// UpdateFK is empty here, so Update is just the field copy plus Save.
			Entity.Save();
			Init();
			UpdateFK();
		}

		/// <summary>
		/// Lightweight versio, joka ei syötä tietokantaan muutoksia (käytetään batch inserteissä)
		/// </summary>
		public void UpdateLite()
		{
			// Field copy only; Entity is not saved.
			Entity.Id = Id;
			Entity.IdEnumerableValue = IdEnumerableValue;
			Entity.IdMatrixAutoFillFunction = IdMatrixAutoFillFunction;
			Entity.ValueCode = ValueCode;
		}

		/// <summary>
		/// Uuden instanssin luonti
		/// </summary>
		public MatrixAutoFillValueWS()
		{
            Entity = new MatrixAutoFillValue();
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

		EnumerableValue enumerableValueValue;
		/// <summary>
		/// Viittaus enumeroituuun tulokseen
		/// </summary>
		public EnumerableValue EnumerableValue
		{
			get
			{
				// Refilled from Entity.EnumerableValue whenever the cache is null and
				// IdEnumerableValue is set; after the property was set to null it stays null.
				if (enumerableValueValue == null && IdEnumerableValue != -1)
				{
					enumerableValueValue = Entity.EnumerableValue;
				}
                return enumerableValueValue;
			}
			set
			{
				if (value == null)
				{
					// -1 marks "no value" in IdEnumerableValue. Entity keeps its old key until
					// Update or UpdateLite copies it.
					IdEnumerableValue = -1;
					enumerableValueValue = null;
				}
				else
				{
					IdEnumerableValue = value.Id;
					enumerableValueValue = value;
				}
			}
		}

		MatrixAutoFillFunction matrixAutoFillFunctionValue;
		/// <summary>
		/// Vihjauksen autofill-funktio
		/// </summary>
		public MatrixAutoFillFunction MatrixAutoFillFunction
		{
			get
			{
				if (matrixAutoFillFunctionValue == null && IdMatrixAutoFillFunction != -1)
				{
					matrixAutoFillFunctionValue = Entity.MatrixAutoFillFunction;
				}
                return matrixAutoFillFunctionValue;
			}
			set
			{
				if (value == null)
				{
					// The function key uses the same -1 marker. Setting this property does not add
					// the value to the function's MatrixAutoFillValues.
					IdMatrixAutoFillFunction = -1;
					matrixAutoFillFunctionValue = null;
				}
				else
				{
					IdMatrixAutoFillFunction = value.Id;
					matrixAutoFillFunctionValue = value;
				}
			}
		}

		private void UpdateFK()
		{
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

		long idEnumerableValueValue;
		/// <summary>
		/// Tulosarvon pääavain
		/// </summary>
		public long IdEnumerableValue
		{
			get
			{
				return idEnumerableValueValue;
			}
			set
			{
				// A notification is raised only when the key really changes, so assigning the same
				// object twice raises nothing the second time.
				if (idEnumerableValueValue != value)
				{
					idEnumerableValueValue = value;
					OnPropertyChanged("IdEnumerableValue");
				}
			}
		}

		long idMatrixAutoFillFunctionValue;
		/// <summary>
		/// Autofill -funktion pääavain
		/// </summary>
		public long IdMatrixAutoFillFunction
		{
			get
			{
				return idMatrixAutoFillFunctionValue;
			}
			set
			{
				if (idMatrixAutoFillFunctionValue != value)
				{
					idMatrixAutoFillFunctionValue = value;
					OnPropertyChanged("IdMatrixAutoFillFunction");
				}
			}
		}

		string valueCodeValue;
		/// <summary>
		/// Arvon koodi
		/// </summary>
		public string ValueCode
		{
			get
			{
				return valueCodeValue;
			}
			set
			{
				if (valueCodeValue != value)
				{
					valueCodeValue = value;
					OnPropertyChanged("ValueCode");
				}
			}
		}
	}
}
