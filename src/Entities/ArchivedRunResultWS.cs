/*
 * Wraps an ArchivedRunResult entity as a bindable object with four id properties that raise
 * PropertyChanged. Constructors copy the entity's columns in, callers edit the properties, and
 * Update writes them back, saves the entity, reloads the wrapper from it and then deletes or saves
 * the pending run result sets. UpdateLite only copies values back, without saving. Navigation
 * properties load related archived objects lazily from the entity and keep their id properties in
 * step, with -1 meaning no link.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using DataAccess.Managers;
using SubSonic;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	public class ArchivedRunResultWS : INotifyPropertyChanged
    {
        /// <summary>
        /// The wrapped entity holds all stored data and is assigned only in the constructors.
        /// </summary>
        public ArchivedRunResult Entity { get; private set; }

        /// <summary>
        /// Init reads the entity at once, so a null argument throws NullReferenceException.
        /// </summary>
        public ArchivedRunResultWS(ArchivedRunResult entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Copies through the public setters, so each value that differs from its field raises
        /// PropertyChanged; during construction no handler is attached yet.
        /// </summary>
        private void Init() {

			Id = Entity.Id;
			IdTaskMethodic = Entity.IdTaskMethodic;
			IdTask = Entity.IdTask;
			IdReagentRepeat = Entity.IdReagentRepeat;
        }

		/// <summary>
		/// Values are copied and saved first, then Init reloads the wrapper from the saved entity,
		/// and only then UpdateFK links new result sets to that already-saved entity.
		/// </summary>
		public void Update() {

			Entity.Id = Id;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
			Entity.IdReagentRepeat = IdReagentRepeat;
            Entity.Save();
            Init();
            UpdateFK();
		}

		/// <summary>
		/// Saves nothing and leaves the child collection alone, so queued result set changes wait
		/// for a later Update.
		/// </summary>
		public void UpdateLite()
		{

			Entity.Id = Id;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
			Entity.IdReagentRepeat = IdReagentRepeat;
		}



      
        
        #region Columns Struct
        public IList<IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }
        #endregion

        

        



        #region ToString
        public override string ToString()
        {
            if (Entity != null)
            {
                return Entity.ToString();
            }

            return base.ToString();
        }
        #endregion

              

		#region Initialization
		public ArchivedRunResultWS()
		{
			Entity = new ArchivedRunResult(); 
			Init(); 
		}

		#endregion

        #region Navigation Properties

		/// <summary>
		/// Once filled, this cache is returned until the setter replaces it; assigning
		/// IdReagentRepeat directly does not clear it.
		/// </summary>
		private ArchivedReagentRepeat reagentRepeatValue;
        public ArchivedReagentRepeat ReagentRepeat
        {
            get 
            {
                // With IdReagentRepeat 7 and an empty cache the first read loads
                // Entity.ReagentRepeat; with -1 it returns null without asking the entity.
                if (reagentRepeatValue == null && IdReagentRepeat != -1)
                {
                    reagentRepeatValue = Entity.ReagentRepeat; 
                }
                return reagentRepeatValue;
            }
            set 
            { 
                // Null stores -1 in IdReagentRepeat, otherwise the object's Id; the entity sees it
                // only after Update or UpdateLite.
                if (value == null)
                {
                    IdReagentRepeat = -1;
                    reagentRepeatValue = null;
                }
                else
                {
                    IdReagentRepeat = value.Id;
                    reagentRepeatValue = value;
                }
            }
        }
        
		private ArchivedDeviceTask taskValue;
        public ArchivedDeviceTask Task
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
        
		private ArchivedDeviceTaskMethodic taskMethodicValue;
        public ArchivedDeviceTaskMethodic TaskMethodic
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
		/// Built on first read of ArchivedRunResultSets; while it is null UpdateFK does nothing.
		/// </summary>
		private ChangesCollection<ArchivedRunResultSet> ArchivedRunResultSetsList;

        public ICollection<ArchivedRunResultSet> ArchivedRunResultSets
        {
            get
            {
                if (ArchivedRunResultSetsList == null)
                {
                    ArchivedRunResultSetsList = new ChangesCollection<ArchivedRunResultSet>(Entity.ArchivedRunResultSets);
                }
                return ArchivedRunResultSetsList;
            }
        }

        /// <summary>
        /// Deletes each set in RemovedList, then sets Result to this entity on each set in
        /// AddedList and saves it.
        /// </summary>
        private void UpdateFK()
        {
            if (ArchivedRunResultSetsList != null)
            {
                foreach (ArchivedRunResultSet obj in ArchivedRunResultSetsList.RemovedList)
                {
                    obj.Delete();
                }
                foreach (ArchivedRunResultSet obj in ArchivedRunResultSetsList.AddedList)
                {
                    obj.Result = Entity;
                    obj.Save();
                }
            }
        }

        #endregion
	
				
		#region Public Properties
		
        private long idValue;
		public long Id{
			get{ return idValue;}
			set{
				if (idValue != value)
				{
					idValue = value; 
					// notify event		
					OnPropertyChanged("Id");
				}
			}
		}		
        private long idTaskMethodicValue;
		public long IdTaskMethodic{
			get{ return idTaskMethodicValue;}
			set{
				if (idTaskMethodicValue != value)
				{
					idTaskMethodicValue = value; 
					// notify event		
					OnPropertyChanged("IdTaskMethodic");
				}
			}
		}		
        private long idTaskValue;
		public long IdTask{
			get{ return idTaskValue;}
			set{
				if (idTaskValue != value)
				{
					idTaskValue = value; 
					// notify event		
					OnPropertyChanged("IdTask");
				}
			}
		}		
        private long idReagentRepeatValue;
		public long IdReagentRepeat{
			get{ return idReagentRepeatValue;}
			set{
				if (idReagentRepeatValue != value)
				{
					idReagentRepeatValue = value; 
					// notify event		
					OnPropertyChanged("IdReagentRepeat");
				}
			}
		}		
		#endregion

    
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no subscribers the null check skips raising the event.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		} 

		#endregion

	}
}
