/*
 * Wraps a RunResult record with property-change notifications, mirroring its columns in local
 * properties that Init fills and that Update or UpdateLite write back. Three parent references
 * (reagent repeat, task and task methodic) are cached on first read. One child list of
 * RunResultSet rows is tracked through a ChangesCollection. Update saves the record and re-reads
 * it, and then UpdateFK deletes removed result sets and saves added ones with Result set to this
 * record.
 */
using System.ComponentModel;
using System;
namespace DataAccess.Entities
{

    public  class RunResultWS 
    {
		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged with the given name, and does nothing when no handler is
		/// attached.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
		    if (PropertyChanged != null)
		        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
		/// <summary>
		/// Cached parents; setting the matching id property directly does not clear them.
		/// </summary>
		ReagentRepeat reagentRepeatValue = null;
		DeviceTask taskValue = null;
		DeviceTaskMethodic taskMethodicValue = null;
		/// <summary>
		/// Null until RunResultSets is first read; while it is null, UpdateFK does nothing for it.
		/// </summary>
		ChangesCollection<RunResultSet> RunResultSetsList = null;

		#region FIELDS

		long idValue;
		/// <summary>
		/// Setter pattern used throughout: assign and notify only when the value differs.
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

		long idTaskMethodicValue;
		public long IdTaskMethodic
		{
			get { return idTaskMethodicValue; }
			set 
			{
			    if (!(idTaskMethodicValue == value))
			    {
			        idTaskMethodicValue = value; 
			        OnPropertyChanged("IdTaskMethodic");
			    }
			}
		}

		long idTaskValue;
		public long IdTask
		{
			get { return idTaskValue; }
			set 
			{
			    if (!(idTaskValue == value))
			    {
			        idTaskValue = value; 
			        OnPropertyChanged("IdTask");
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

		/// <summary>
		/// Nullable, unlike the other ids: null rather than -1 marks a missing reagent repeat.
		/// </summary>
		long? idReagentRepeatValue;
		public long? IdReagentRepeat
		{
			get { return idReagentRepeatValue; }
			set 
			{
			    if (idReagentRepeatValue != value)
			    {
			        idReagentRepeatValue = value; 
			        OnPropertyChanged("IdReagentRepeat");
			    }
			}
		}

  		#endregion

		RunResult _entity;
		public RunResult Entity
		{
			get {return _entity; }
			private set { _entity = value; }
		}

		/// <summary>
		/// The record must not be null, because Init reads it immediately.
		/// </summary>
		public RunResultWS(RunResult entity)
		{
		    Entity = entity;
		    Init();
		}

		/// <summary>
		/// Runs at construction and after each save, raising PropertyChanged only for values that
		/// differ.
		/// </summary>
		void Init()
		{
			Id = Entity.Id;
			IdTaskMethodic = Entity.IdTaskMethodic;
			IdTask = Entity.IdTask;
			CreatedOn = Entity.CreatedOn;
			ModifiedOn = Entity.ModifiedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedBy = Entity.ModifiedBy;
			IdReagentRepeat = Entity.IdReagentRepeat;
		}

		/// <summary>
		/// The order matters: the record is saved and re-read before UpdateFK attaches added result
		/// sets to it.
		/// </summary>
		public void Update()
		{
			
			Entity.Id = Id;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.IdReagentRepeat = IdReagentRepeat;
			
			Entity.Save();
			Init();
			
			UpdateFK();
		}

		/// <summary>
		/// Copies into the record without saving, re-reading or persisting result-set edits.
		/// </summary>
		public void UpdateLite()
		{
			
			Entity.Id = Id;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.IdReagentRepeat = IdReagentRepeat;
			
			
		}
		public RunResultWS() 
		{ 
			Entity = new RunResult(); 
			Init(); 
		}

		public System.Collections.Generic.IList<global::SubSonic.Schema.IColumn> Columns  { get { return Entity.Columns; } }

		public override string ToString()
		{
			if (Entity != null) { return Entity.ToString(); } else return base.ToString();
		}

		/// <summary>
		/// Loads only when IdReagentRepeat has a value; assigning null clears both the id and the
		/// cache, and assigning a repeat whose Id is 3 sets the id to 3.
		/// </summary>
		public ReagentRepeat ReagentRepeat
		{
			get
			{
				if (reagentRepeatValue == null && IdReagentRepeat != null)
				{
					reagentRepeatValue = Entity.ReagentRepeat;
				}
				return reagentRepeatValue;
			}
			set
			{				
				if (value == null)
				{
					IdReagentRepeat = null;
					reagentRepeatValue = null;
				}
				else
				{
					IdReagentRepeat = value.Id;
					reagentRepeatValue = value;
				}
			}
		}

		/// <summary>
		/// -1 marks no task: the getter skips the load for -1, and assigning null writes -1.
		/// </summary>
		public DeviceTask Task
		{
			get
			{
				if (taskValue == null && IdTask != -1)
				{
					taskValue = Entity.Task;
				}
				return taskValue;
			}
			set
			{				
				if (value == null)
				{
					IdTask = -1;
					taskValue = null;
				}
				else
				{
					IdTask = value.Id;
					taskValue = value;
				}
			}
		}

		/// <summary>
		/// Uses the same -1 convention as Task, keyed on IdTaskMethodic.
		/// </summary>
		public DeviceTaskMethodic TaskMethodic
		{
			get
			{
				if (taskMethodicValue == null && IdTaskMethodic != -1)
				{
					taskMethodicValue = Entity.TaskMethodic;
				}
				return taskMethodicValue;
			}
			set
			{				
				if (value == null)
				{
					IdTaskMethodic = -1;
					taskMethodicValue = null;
				}
				else
				{
					IdTaskMethodic = value.Id;
					taskMethodicValue = value;
				}
			}
		}

		/// <summary>
		/// Built once from the record's list and reused, so additions and removals build up until
		/// Update.
		/// </summary>
		public System.Collections.Generic.ICollection<RunResultSet> RunResultSets
		{
			get
			{
				if (RunResultSetsList == null)
				{
					RunResultSetsList = new ChangesCollection<RunResultSet>(Entity.RunResultSets);
				}
				return RunResultSetsList;
			}
		}

		/// <summary>
		/// Deletes removed result sets, then points each added one at this record through Result
		/// and saves it.
		/// </summary>
		void UpdateFK()
		{
			if (RunResultSetsList != null)
			{
			    foreach (RunResultSet item in RunResultSetsList.RemovedList)
			    {
			        item.Delete();
			    }
			    foreach (RunResultSet item in RunResultSetsList.AddedList)
			    {
			        item.Result = Entity;
			        item.Save();
			    }
			}
		}

    }
}
