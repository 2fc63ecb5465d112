using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Editable copy of a MatrixBiomaterial row linking a matrix, a test and an optional
	/// biomaterial. No child collections are tracked.
	/// </summary>
	public class MatrixBiomaterialWS : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			   PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Käyttöliittymän oma MatrixBiomaterial entiteetti
		/// </summary>
		public MatrixBiomaterial Entity { get; private set; }

		public MatrixBiomaterialWS(MatrixBiomaterial entity)
		{
            Entity = entity;
			Init();
		}

		private void Init()
		{
			// Setters run before any handler can be attached, so these copies raise nothing.
			Id = Entity.Id;
			IdMatrix = Entity.IdMatrix;
			IdTest = Entity.IdTest;
			IdBiomaterial = Entity.IdBiomaterial;
		}

		/// <summary>
		/// Päivittää muutokset tietokantaan
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.IdMatrix = IdMatrix;
			Entity.IdTest = IdTest;
			Entity.IdBiomaterial = IdBiomaterial;
			// UpdateFK has nothing to write here, so Save alone persists the link.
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
			Entity.IdMatrix = IdMatrix;
			Entity.IdTest = IdTest;
			Entity.IdBiomaterial = IdBiomaterial;
		}

		/// <summary>
		/// Uuden instanssin luonti
		/// </summary>
		public MatrixBiomaterialWS()
		{
            Entity = new MatrixBiomaterial();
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

		Biomaterial biomaterialValue;
		/// <summary>
		/// Biomateriaali, jonka suhteen matriisi on määritetty
		/// </summary>
		public Biomaterial Biomaterial
		{
			get
			{
				if (biomaterialValue == null && IdBiomaterial != null)
				{
					biomaterialValue = Entity.Biomaterial;
				}
                return biomaterialValue;
			}
			set
			{
				if (value == null)
				{
					// IdBiomaterial is nullable, so clearing stores null rather than the -1 used
					// for IdMatrix and IdTest.
					IdBiomaterial = null;
					biomaterialValue = null;
				}
				else
				{
					IdBiomaterial = value.Id;
					biomaterialValue = value;
				}
			}
		}

		ResultInterpretationMatrix matrixValue;
		/// <summary>
		/// Tulkintamatriisi
		/// </summary>
		public ResultInterpretationMatrix Matrix
		{
			get
			{
				if (matrixValue == null && IdMatrix != -1)
				{
					matrixValue = Entity.Matrix;
				}
                return matrixValue;
			}
			set
			{
				if (value == null)
				{
					// -1 marks "no matrix". Entity keeps its old IdMatrix until Update or
					// UpdateLite copies it.
					IdMatrix = -1;
					matrixValue = null;
				}
				else
				{
					IdMatrix = value.Id;
					matrixValue = value;
				}
			}
		}

		Test testValue;
		/// <summary>
		/// Testi, jolle tarkasteltava tasohavaintomatriisi kuuluu
		/// </summary>
		public Test Test
		{
			get
			{
				if (testValue == null && IdTest != -1)
				{
					testValue = Entity.Test;
				}
                return testValue;
			}
			set
			{
				if (value == null)
				{
					// -1 marks "no test", and the copy to Entity is deferred in the same way.
					IdTest = -1;
					testValue = null;
				}
				else
				{
					IdTest = value.Id;
					testValue = value;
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

		long idMatrixValue;
		/// <summary>
		/// Pääavain
		/// </summary>
		public long IdMatrix
		{
			get
			{
				return idMatrixValue;
			}
			set
			{
				if (idMatrixValue != value)
				{
					idMatrixValue = value;
					OnPropertyChanged("IdMatrix");
				}
			}
		}

		long idTestValue;
		/// <summary>
		/// Pääavain
		/// </summary>
		public long IdTest
		{
			get
			{
				return idTestValue;
			}
			set
			{
				if (idTestValue != value)
				{
					idTestValue = value;
					OnPropertyChanged("IdTest");
				}
			}
		}

		long? idBiomaterialValue;
		/// <summary>
		/// Viittaus biomateriaaliin
		/// </summary>
		public long? IdBiomaterial
		{
			get
			{
				return idBiomaterialValue;
			}
			set
			{
				// This is a lifted comparison on long?. Null to null counts as no change, while
				// null to a value or a value to null counts as a change and notifies.
				if (idBiomaterialValue != value)
				{
					idBiomaterialValue = value;
					OnPropertyChanged("IdBiomaterial");
				}
			}
		}
	}
}
