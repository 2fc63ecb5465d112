/*
 * Wraps a ResultInterpretationMatrix record in an object whose setters raise PropertyChanged only
 * on real changes. Init copies the record's columns into the properties, Update writes them back,
 * saves, re-reads and calls UpdateFK, and UpdateLite only writes them back. Four child lists
 * (biomaterials, records, result columns and sources) are wrapped lazily in ChangesCollection
 * objects. UpdateFK deletes each list's removed items and saves its added items with Matrix
 * pointing at this record. The related Methodic is cached and looked up through the record only
 * when IdMethodic is not -1.
 */
using System.ComponentModel;
using System;
namespace DataAccess.Entities
{

    public  class ResultInterpretationMatrixWS : INotifyPropertyChanged
    {
		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
		    if (PropertyChanged != null)
		        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
		/// <summary>
		/// Each list stays null until its property is read; UpdateFK skips null lists, so only the
		/// lists that were opened get persisted.
		/// </summary>
		ChangesCollection<MatrixBiomaterial> MatrixBiomaterialsList = null;
		ChangesCollection<MatrixRecord> MatrixRecordsList = null;
		ChangesCollection<MatrixResultColumn> MatrixResultColumnsList = null;
		ChangesCollection<MatrixSource> MatrixSourcesList = null;
		/// <summary>
		/// Cached Methodic; setting IdMethodic directly does not clear it.
		/// </summary>
		Methodic methodicValue = null;

		#region FIELDS

		long idValue;
		/// <summary>
		/// Setter pattern shared by every property below: assign and notify only when the value
		/// differs.
		/// </summary>
		public long Id
		{
			get { return idValue; }
			set 
			{
			    if (!(idValue == value))
			    {
			        idValue = value; 
			        OnPropertyChanged("Id");
			    }
			}
		}

		long idMethodicValue;
		public long IdMethodic
		{
			get { return idMethodicValue; }
			set 
			{
			    if (!(idMethodicValue == value))
			    {
			        idMethodicValue = value; 
			        OnPropertyChanged("IdMethodic");
			    }
			}
		}

		string nameValue;
		public string Name
		{
			get { return nameValue; }
			set 
			{
			    if (nameValue != value)
			    {
			        nameValue = value; 
			        OnPropertyChanged("Name");
			    }
			}
		}

		DateTime createdOnValue;
		public DateTime CreatedOn
		{
			get { return createdOnValue; }
			set 
			{
			    if (createdOnValue != value)
			    {
			        createdOnValue = value; 
			        OnPropertyChanged("CreatedOn");
			    }
			}
		}

		DateTime modifiedOnValue;
		public DateTime ModifiedOn
		{
			get { return modifiedOnValue; }
			set 
			{
			    if (modifiedOnValue != value)
			    {
			        modifiedOnValue = value; 
			        OnPropertyChanged("ModifiedOn");
			    }
			}
		}

		string createdByValue;
		public string CreatedBy
		{
			get { return createdByValue; }
			set 
			{
			    if (createdByValue != value)
			    {
			        createdByValue = value; 
			        OnPropertyChanged("CreatedBy");
			    }
			}
		}

		string modifiedByValue;
		public string ModifiedBy
		{
			get { return modifiedByValue; }
			set 
			{
			    if (modifiedByValue != value)
			    {
			        modifiedByValue = value; 
			        OnPropertyChanged("ModifiedBy");
			    }
			}
		}

		int isForReagentsValue;
		public int IsForReagents
		{
			get { return isForReagentsValue; }
			set 
			{
			    if (!(isForReagentsValue == value))
			    {
			        isForReagentsValue = value; 
			        OnPropertyChanged("IsForReagents");
			    }
			}
		}

  		#endregion

		/// <summary>
		/// Bound record, fixed after construction because the setter is private.
		/// </summary>
		ResultInterpretationMatrix _entity;
		public ResultInterpretationMatrix Entity
		{
			get {return _entity; }
			private set { _entity = value; }
		}

		/// <summary>
		/// The given record must not be null, because Init reads it immediately.
		/// </summary>
		public ResultInterpretationMatrixWS(ResultInterpretationMatrix entity)
		{
		    Entity = entity;
		    Init();
		}

		/// <summary>
		/// Runs at construction and after each save; only values that differ from the current ones
		/// raise PropertyChanged.
		/// </summary>
		void Init()
		{
			Id = Entity.Id;
			IdMethodic = Entity.IdMethodic;
			Name = Entity.Name;
			CreatedOn = Entity.CreatedOn;
			ModifiedOn = Entity.ModifiedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedBy = Entity.ModifiedBy;
			IsForReagents = Entity.IsForReagents;
		}

		/// <summary>
		/// Writes the properties into the record, saves it, and re-reads it so values set by the
		/// save appear here. It then persists the child-list edits against the saved record.
		/// </summary>
		public void Update()
		{
			
			Entity.Id = Id;
			Entity.IdMethodic = IdMethodic;
			Entity.Name = Name;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.IsForReagents = IsForReagents;
			
			Entity.Save();
			Init();
			
			UpdateFK();
		}

		/// <summary>
		/// Copies the properties into the record only; nothing is saved, and the child-list edits
		/// stay pending until a later Update.
		/// </summary>
		public void UpdateLite()
		{
			
			Entity.Id = Id;
			Entity.IdMethodic = IdMethodic;
			Entity.Name = Name;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.IsForReagents = IsForReagents;
			
			
		}
		/// <summary>
		/// Wraps a new, empty record.
		/// </summary>
		public ResultInterpretationMatrixWS() 
		{ 
			Entity = new ResultInterpretationMatrix(); 
			Init(); 
		}

		public System.Collections.Generic.IList<global::SubSonic.Schema.IColumn> Columns  { get { return Entity.Columns; } }

		public override string ToString()
		{
			if (Entity != null) { return Entity.ToString(); } else return base.ToString();
		}

		/// <summary>
		/// Built once from the record's list and reused, so edits made through it build up until
		/// UpdateFK applies them.
		/// </summary>
		public System.Collections.Generic.ICollection<MatrixBiomaterial> MatrixBiomaterials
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

		public System.Collections.Generic.ICollection<MatrixRecord> MatrixRecords
		{
			get
			{
				if (MatrixRecordsList == null)
				{
					MatrixRecordsList = new ChangesCollection<MatrixRecord>(Entity.MatrixRecords);
				}
				return MatrixRecordsList;
			}
		}

		public System.Collections.Generic.ICollection<MatrixResultColumn> MatrixResultColumns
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

		public System.Collections.Generic.ICollection<MatrixSource> MatrixSources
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

		/// <summary>
		/// -1 means no Methodic: assigning null writes -1, and the getter then returns null without
		/// loading. Assigning a Methodic whose Id is 7 sets IdMethodic to 7 and caches that object.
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
		/// Handles each opened list in field order: removed items are deleted first, then added
		/// items get Matrix set to this record and are saved.
		/// </summary>
		void UpdateFK()
		{
			if (MatrixBiomaterialsList != null)
			{
			    foreach (MatrixBiomaterial item in MatrixBiomaterialsList.RemovedList)
			    {
			        item.Delete();
			    }
			    foreach (MatrixBiomaterial item in MatrixBiomaterialsList.AddedList)
			    {
			        item.Matrix = Entity;
			        item.Save();
			    }
			}
			if (MatrixRecordsList != null)
			{
			    foreach (MatrixRecord item in MatrixRecordsList.RemovedList)
			    {
			        item.Delete();
			    }
			    foreach (MatrixRecord item in MatrixRecordsList.AddedList)
			    {
			        item.Matrix = Entity;
			        item.Save();
			    }
			}
			if (MatrixResultColumnsList != null)
			{
			    foreach (MatrixResultColumn item in MatrixResultColumnsList.RemovedList)
			    {
			        item.Delete();
			    }
			    foreach (MatrixResultColumn item in MatrixResultColumnsList.AddedList)
			    {
			        item.Matrix = Entity;
			        item.Save();
			    }
			}
			if (MatrixSourcesList != null)
			{
			    foreach (MatrixSource item in MatrixSourcesList.RemovedList)
			    {
			        item.Delete();
			    }
			    foreach (MatrixSource item in MatrixSourcesList.AddedList)
			    {
			        item.Matrix = Entity;
			        item.Save();
			    }
			}
		}

    }
}
