/*
 * Keeps an editable, change-notifying copy of a Test entity's columns and applies it back together
 * with changes to five child collections. Init copies the entity's columns in. Update copies them
 * out, calls Save, re-reads them and then reconciles each child collection that was fetched, while
 * UpdateLite only copies the columns out. The Methodic and ResultCalculationFunction objects are
 * loaded from the entity on first read and cached. An id of -1 marks no methodic, and a null id
 * marks no calculation function.
 */
namespace DataAccess.Entities
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	using SubSonic;
	using SubSonic.Schema;
	
	public class TestWS : INotifyPropertyChanged
	{
		#region Declarations

		/// <summary>
		/// Each collection stays null until its property is read, and UpdateFK reconciles only the
		/// lists that exist, so edits must go through the instance the getter returns.
		/// </summary>
		private ChangesCollection<MatrixBiomaterial> MatrixBiomaterialsList;
		private ChangesCollection<MatrixResultColumn> MatrixResultColumnsList;
		private ChangesCollection<MatrixSource> MatrixSourcesList;
		private ChangesCollection<SampleResultSet> SampleResultSetsList;
		private ChangesCollection<TestAvailableValue> TestAvailableValuesList;
		/// <summary>
		/// Related-object caches, filled by the getter on first read or directly by the setter.
		/// </summary>
		private Methodic methodicValue;
		private ResultCalculationFunction resultCalculationFunctionValue;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(String propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private long idValue;
		private string nameValue;
		private string designationValue;
		private int typeValue;
		private long idMethodicValue;
		private long? idResultCalculationFunctionValue;
		private string unitValue;
		private DateTime createdOnValue;
		private string createdByValue;
		private DateTime modifiedOnValue;
		private string modifiedByValue;
		private string codeValue;

		/// <summary>
		/// Only the constructors set this, so the wrapper never switches to another Test.
		/// </summary>
		private Test _Entity;

		public Test Entity
		{
			get { return _Entity; }
			private set { _Entity = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Passing null fails immediately because Init reads from the entity.
		/// </summary>
		public TestWS(Test entity)
		{
			this.Entity = entity;
			Init();
		}

		private void Init()
		{			
			this.Id = Entity.Id;
			this.Name = Entity.Name;
			this.Designation = Entity.Designation;
			this.Type = Entity.Type;
			this.IdMethodic = Entity.IdMethodic;
			this.IdResultCalculationFunction = Entity.IdResultCalculationFunction;
			this.Unit = Entity.Unit;
			this.CreatedOn = Entity.CreatedOn;
			this.CreatedBy = Entity.CreatedBy;
			this.ModifiedOn = Entity.ModifiedOn;
			this.ModifiedBy = Entity.ModifiedBy;
			this.Code = Entity.Code;
		}

		/// <summary>
		/// Columns are pushed into the entity before Save. Init then refreshes the wrapper from it,
		/// raising PropertyChanged for values that changed, and UpdateFK runs last to link new
		/// child rows to the saved entity.
		/// </summary>
		public void Update()
		{			
			Entity.Id = this.Id;
			Entity.Name = this.Name;
			Entity.Designation = this.Designation;
			Entity.Type = this.Type;
			Entity.IdMethodic = this.IdMethodic;
			Entity.IdResultCalculationFunction = this.IdResultCalculationFunction;
			Entity.Unit = this.Unit;
			Entity.CreatedOn = this.CreatedOn;
			Entity.CreatedBy = this.CreatedBy;
			Entity.ModifiedOn = this.ModifiedOn;
			Entity.ModifiedBy = this.ModifiedBy;
			Entity.Code = this.Code;
			Entity.Save();
			Init();
			UpdateFK();
		}

		/// <summary>
		/// Copies every column that Update copies, but without Save, Init or UpdateFK, so
		/// collection changes are not applied.
		/// </summary>
		public void UpdateLite()
		{			
			Entity.Id = this.Id;
			Entity.Name = this.Name;
			Entity.Designation = this.Designation;
			Entity.Type = this.Type;
			Entity.IdMethodic = this.IdMethodic;
			Entity.IdResultCalculationFunction = this.IdResultCalculationFunction;
			Entity.Unit = this.Unit;
			Entity.CreatedOn = this.CreatedOn;
			Entity.CreatedBy = this.CreatedBy;
			Entity.ModifiedOn = this.ModifiedOn;
			Entity.ModifiedBy = this.ModifiedBy;
			Entity.Code = this.Code;
		}

		/// <summary>
		/// Binds to a fresh Test and copies its starting values.
		/// </summary>
		public TestWS()
		{
			this.Entity = new Test();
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
		/// Built from the entity's collection on first access and reused afterwards, so additions
		/// and removals build up on one instance until Update applies them.
		/// </summary>
		public ICollection<MatrixBiomaterial> MatrixBiomaterials
		{
			get
			{
				if (MatrixBiomaterialsList == null)
				{
					MatrixBiomaterialsList = new ChangesCollection<MatrixBiomaterial>(Entity.MatrixBiomaterials);
				}
				return MatrixBiomaterialsList;
			}
		}
		public ICollection<MatrixResultColumn> MatrixResultColumns
		{
			get
			{
				if (MatrixResultColumnsList == null)
				{
					MatrixResultColumnsList = new ChangesCollection<MatrixResultColumn>(Entity.MatrixResultColumns);
				}
				return MatrixResultColumnsList;
			}
		}
		public ICollection<MatrixSource> MatrixSources
		{
			get
			{
				if (MatrixSourcesList == null)
				{
					MatrixSourcesList = new ChangesCollection<MatrixSource>(Entity.MatrixSources);
				}
				return MatrixSourcesList;
			}
		}
		public ICollection<SampleResultSet> SampleResultSets
		{
			get
			{
				if (SampleResultSetsList == null)
				{
					SampleResultSetsList = new ChangesCollection<SampleResultSet>(Entity.SampleResultSets);
				}
				return SampleResultSetsList;
			}
		}
		public ICollection<TestAvailableValue> TestAvailableValues
		{
			get
			{
				if (TestAvailableValuesList == null)
				{
					TestAvailableValuesList = new ChangesCollection<TestAvailableValue>(Entity.TestAvailableValues);
				}
				return TestAvailableValuesList;
			}
		}

		/// <summary>
		/// The getter asks the entity for its Methodic only when nothing is cached and IdMethodic
		/// is not -1, and the setter keeps the id and the cache in step, storing -1 for null. For
		/// example, assigning an object with Id 12 makes IdMethodic 12, and later reads return that
		/// object without a lookup.
		/// </summary>
		public Methodic Methodic
		{
			get
			{
				if (methodicValue == null && IdMethodic != -1)
				{
					methodicValue = Entity.Methodic;
				}
				return methodicValue;
			}
			set
			{
				if (value == null)
				{
					IdMethodic = -1;
					methodicValue = null;
				}
				else
				{
					IdMethodic = value.Id;
					methodicValue = value;
				}
			}
		}
		/// <summary>
		/// The key is nullable, so null rather than -1 means there is no function, both for
		/// skipping the lookup and when the setter clears it.
		/// </summary>
		public ResultCalculationFunction ResultCalculationFunction
		{
			get
			{
				if (resultCalculationFunctionValue == null && IdResultCalculationFunction != null)
				{
					resultCalculationFunctionValue = Entity.ResultCalculationFunction;
				}
				return resultCalculationFunctionValue;
			}
			set
			{
				if (value == null)
				{
					IdResultCalculationFunction = null;
					resultCalculationFunctionValue = null;
				}
				else
				{
					IdResultCalculationFunction = value.Id;
					resultCalculationFunctionValue = value;
				}
			}
		}
		
		/// <summary>
		/// Treats all five collections the same way: removed rows are deleted first, then each
		/// added row has Test pointed at this entity and is saved. A collection that was never read
		/// is skipped.
		/// </summary>
		private void UpdateFK()
		{
			if (MatrixBiomaterialsList != null)
			{
				foreach (MatrixBiomaterial element in MatrixBiomaterialsList.RemovedList)
				{
					element.Delete();
				}
				foreach (MatrixBiomaterial element in MatrixBiomaterialsList.AddedList)
				{
					element.Test = Entity;
					element.Save();
				}
			}
			if (MatrixResultColumnsList != null)
			{
				foreach (MatrixResultColumn element in MatrixResultColumnsList.RemovedList)
				{
					element.Delete();
				}
				foreach (MatrixResultColumn element in MatrixResultColumnsList.AddedList)
				{
					element.Test = Entity;
					element.Save();
				}
			}
			if (MatrixSourcesList != null)
			{
				foreach (MatrixSource element in MatrixSourcesList.RemovedList)
				{
					element.Delete();
				}
				foreach (MatrixSource element in MatrixSourcesList.AddedList)
				{
					element.Test = Entity;
					element.Save();
				}
			}
			if (SampleResultSetsList != null)
			{
				foreach (SampleResultSet element in SampleResultSetsList.RemovedList)
				{
					element.Delete();
				}
				foreach (SampleResultSet element in SampleResultSetsList.AddedList)
				{
					element.Test = Entity;
					element.Save();
				}
			}
			if (TestAvailableValuesList != null)
			{
				foreach (TestAvailableValue element in TestAvailableValuesList.RemovedList)
				{
					element.Delete();
				}
				foreach (TestAvailableValue element in TestAvailableValuesList.AddedList)
				{
					element.Test = Entity;
					element.Save();
				}
			}
		}
		
		#region Public Properties
		
		/// <summary>
		/// Id is copied both ways like the other columns, so Update writes any value set here into
		/// the entity before Save.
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
		public string Name
		{
			get
			{
				return nameValue;
			}
			set
			{
				if (nameValue != value)
				{
					nameValue = value;
					OnPropertyChanged("Name");
				}
			}
		}
		public string Designation
		{
			get
			{
				return designationValue;
			}
			set
			{
				if (designationValue != value)
				{
					designationValue = value;
					OnPropertyChanged("Designation");
				}
			}
		}
		/// <summary>
		/// Any int is accepted, and no range is checked.
		/// </summary>
		public int Type
		{
			get
			{
				return typeValue;
			}
			set
			{
				if (typeValue != value)
				{
					typeValue = value;
					OnPropertyChanged("Type");
				}
			}
		}
		public long IdMethodic
		{
			get
			{
				return idMethodicValue;
			}
			set
			{
				if (idMethodicValue != value)
				{
					idMethodicValue = value;
					OnPropertyChanged("IdMethodic");
				}
			}
		}
		/// <summary>
		/// This is a nullable comparison: going from null to a value or back raises the event,
		/// while null to null does not.
		/// </summary>
		public long? IdResultCalculationFunction
		{
			get
			{
				return idResultCalculationFunctionValue;
			}
			set
			{
				if (idResultCalculationFunctionValue != value)
				{
					idResultCalculationFunctionValue = value;
					OnPropertyChanged("IdResultCalculationFunction");
				}
			}
		}
		public string Unit
		{
			get
			{
				return unitValue;
			}
			set
			{
				if (unitValue != value)
				{
					unitValue = value;
					OnPropertyChanged("Unit");
				}
			}
		}
		public DateTime CreatedOn
		{
			get
			{
				return createdOnValue;
			}
			set
			{
				if (createdOnValue != value)
				{
					createdOnValue = value;
					OnPropertyChanged("CreatedOn");
				}
			}
		}
		public string CreatedBy
		{
			get
			{
				return createdByValue;
			}
			set
			{
				if (createdByValue != value)
				{
					createdByValue = value;
					OnPropertyChanged("CreatedBy");
				}
			}
		}
		public DateTime ModifiedOn
		{
			get
			{
				return modifiedOnValue;
			}
			set
			{
				if (modifiedOnValue != value)
				{
					modifiedOnValue = value;
					OnPropertyChanged("ModifiedOn");
				}
			}
		}
		public string ModifiedBy
		{
			get
			{
				return modifiedByValue;
			}
			set
			{
				if (modifiedByValue != value)
				{
					modifiedByValue = value;
					OnPropertyChanged("ModifiedBy");
				}
			}
		}
		/// <summary>
		/// Like the other string setters, raises Code only when the text actually differs.
		/// </summary>
		public string Code
		{
			get
			{
				return codeValue;
			}
			set
			{
				if (codeValue != value)
				{
					codeValue = value;
					OnPropertyChanged("Code");
				}
			}
		}

		#endregion
	}
}
