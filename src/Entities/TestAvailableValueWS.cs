/*
 * Gives a TestAvailableValue row, an id plus two foreign keys, an editable copy that raises change
 * notifications. Update writes the three values back, calls Save and re-reads them, while
 * UpdateLite only writes them back. Test and EnumerableValue are looked up from the entity on
 * first read and cached, and are treated as absent when their id is -1.
 */
namespace DataAccess.Entities
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	using SubSonic;
	using SubSonic.Schema;
	
	public class TestAvailableValueWS : INotifyPropertyChanged
	{
		#region Declarations

		private EnumerableValue enumerableValueValue;
		private Test testValue;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(String propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private long idValue;
		private long idTestValue;
		private long idEnumerableValueValue;

		private TestAvailableValue _Entity;

		public TestAvailableValue Entity
		{
			get { return _Entity; }
			private set { _Entity = value; }
		}

		#endregion

		#region Constructors

		public TestAvailableValueWS(TestAvailableValue entity)
		{
			this.Entity = entity;
			Init();
		}

		/// <summary>
		/// Setting through the properties means each copied value that differs raises
		/// PropertyChanged.
		/// </summary>
		private void Init()
		{			
			this.Id = Entity.Id;
			this.IdTest = Entity.IdTest;
			this.IdEnumerableValue = Entity.IdEnumerableValue;
		}

		/// <summary>
		/// Writes back before Save and re-reads after it, so the wrapper ends up matching the
		/// entity as it stands after saving.
		/// </summary>
		public void Update()
		{			
			Entity.Id = this.Id;
			Entity.IdTest = this.IdTest;
			Entity.IdEnumerableValue = this.IdEnumerableValue;
			Entity.Save();
			Init();
			UpdateFK();
		}

		public void UpdateLite()
		{			
			Entity.Id = this.Id;
			Entity.IdTest = this.IdTest;
			Entity.IdEnumerableValue = this.IdEnumerableValue;
		}

		public TestAvailableValueWS()
		{
			this.Entity = new TestAvailableValue();
			Init();
		}

		#endregion
		public IList<IColumn> Columns
		{
			get
			{
				return Entity.Columns;
			}
		}

		public override string ToString()
		{
			if (Entity != null)
			{
				return Entity.ToString();
			}
			else
				return base.ToString();
		}

		/// <summary>
		/// When IdEnumerableValue is -1 and nothing is cached, the getter returns null without
		/// touching the entity. Assigning null writes -1 and drops the cache.
		/// </summary>
		public EnumerableValue EnumerableValue
		{
			get
			{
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
		/// <summary>
		/// Uses the same lookup and -1 convention as EnumerableValue, for the test foreign key.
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
		
		/// <summary>
		/// Empty, although Update still calls it after Save.
		/// </summary>
		private void UpdateFK()
		{
		}
		
		#region Public Properties
		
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
		/// Raises IdTest only on a real change, and the Test setter routes through here.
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
		public long IdEnumerableValue
		{
			get
			{
				return idEnumerableValueValue;
			}
			set
			{
				if (idEnumerableValueValue != value)
				{
					idEnumerableValueValue = value;
					OnPropertyChanged("IdEnumerableValue");
				}
			}
		}

		#endregion
	}
}
