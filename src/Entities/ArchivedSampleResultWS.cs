/*
 * Wraps an ArchivedSampleResult entity as a bindable object with ten properties that raise
 * PropertyChanged when they change. Constructors copy the entity's columns in, and Update writes
 * them back, saves the entity, reloads the wrapper and then deletes or saves queued result sets;
 * UpdateLite only copies values back. Order, Task and TaskMethodic load the related archived
 * objects lazily from the entity and use -1 in their id properties to mean no link. Changes made
 * through these properties reach the entity only through Update or UpdateLite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using DataAccess.Managers;
using SubSonic;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	public class ArchivedSampleResultWS : INotifyPropertyChanged
    {
        /// <summary>
        /// The wrapped entity; only the constructors assign it.
        /// </summary>
        public ArchivedSampleResult Entity { get; private set; }

        /// <summary>
        /// Init reads the entity immediately, so a null argument throws NullReferenceException.
        /// </summary>
        public ArchivedSampleResultWS(ArchivedSampleResult entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Every assignment goes through a setter, so a value that differs from the current field
        /// raises PropertyChanged.
        /// </summary>
        private void Init() {

			Id = Entity.Id;
			IdOrder = Entity.IdOrder;
			IdTaskMethodic = Entity.IdTaskMethodic;
			IdTask = Entity.IdTask;
			ResultStatus = Entity.ResultStatus;
			ACreatedOn = Entity.ACreatedOn;
			AModifiedOn = Entity.AModifiedOn;
			ACreatedBy = Entity.ACreatedBy;
			AModifiedBy = Entity.AModifiedBy;
			PrintsCount = Entity.PrintsCount;
        }

		/// <summary>
		/// Saving first, then Init, then UpdateFK, means the wrapper reflects the saved entity and
		/// new result sets are linked to an order result that has already been saved.
		/// </summary>
		public void Update() {

			Entity.Id = Id;
			Entity.IdOrder = IdOrder;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
			Entity.ResultStatus = ResultStatus;
			Entity.ACreatedOn = ACreatedOn;
			Entity.AModifiedOn = AModifiedOn;
			Entity.ACreatedBy = ACreatedBy;
			Entity.AModifiedBy = AModifiedBy;
			Entity.PrintsCount = PrintsCount;
            Entity.Save();
            Init();
            UpdateFK();
		}

		/// <summary>
		/// Copies all ten values but saves nothing and leaves queued result set changes in place.
		/// </summary>
		public void UpdateLite()
		{

			Entity.Id = Id;
			Entity.IdOrder = IdOrder;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
			Entity.ResultStatus = ResultStatus;
			Entity.ACreatedOn = ACreatedOn;
			Entity.AModifiedOn = AModifiedOn;
			Entity.ACreatedBy = ACreatedBy;
			Entity.AModifiedBy = AModifiedBy;
			Entity.PrintsCount = PrintsCount;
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
        /// <summary>
        /// Uses the entity's text when present, otherwise object's default of the type name.
        /// </summary>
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
		public ArchivedSampleResultWS()
		{
			Entity = new ArchivedSampleResult(); 
			Init(); 
		}

		#endregion

        #region Navigation Properties

		/// <summary>
		/// Once loaded, this cache is returned until the Order setter replaces it; assigning
		/// IdOrder directly does not clear it.
		/// </summary>
		private ArchivedSampleOrder orderValue;
        public ArchivedSampleOrder Order
        {
            get 
            {
                // With IdOrder 9 and an empty cache the first read loads Entity.Order; with -1
                // null is returned and the entity is not asked, and a null load is retried on the
                // next read.
                if (orderValue == null && IdOrder != -1)
                {
                    orderValue = Entity.Order; 
                }
                return orderValue;
            }
            set 
            { 
                // Null stores -1 in IdOrder, otherwise the order's Id, raising PropertyChanged if
                // the id changes.
                if (value == null)
                {
                    IdOrder = -1;
                    orderValue = null;
                }
                else
                {
                    IdOrder = value.Id;
                    orderValue = value;
                }
            }
        }
        
		private ArchivedDeviceTask taskValue;
        public ArchivedDeviceTask Task
        {
            get 
            {
                // Same lazy rule: IdTask -1 returns null, any other id loads Entity.Task once into
                // the cache.
                if (taskValue == null && IdTask != -1)
                {
                    taskValue = Entity.Task; 
                }
                return taskValue;
            }
            set 
            { 
                // Null sets IdTask to -1; a task sets IdTask to its Id.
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
                // Loads Entity.TaskMethodic only when IdTaskMethodic is not -1 and nothing is
                // cached.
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
		/// Built on first read of ArchivedSampleResultSets; while null, UpdateFK skips all child
		/// work.
		/// </summary>
		private ChangesCollection<ArchivedSampleResultSet> ArchivedSampleResultSetsList;

        public ICollection<ArchivedSampleResultSet> ArchivedSampleResultSets
        {
            get
            {
                if (ArchivedSampleResultSetsList == null)
                {
                    ArchivedSampleResultSetsList = new ChangesCollection<ArchivedSampleResultSet>(Entity.ArchivedSampleResultSets);
                }
                return ArchivedSampleResultSetsList;
            }
        }

        /// <summary>
        /// Deletes each set in RemovedList before saving each set in AddedList, so removals go
        /// through before additions.
        /// </summary>
        private void UpdateFK()
        {
            if (ArchivedSampleResultSetsList != null)
            {
                foreach (ArchivedSampleResultSet obj in ArchivedSampleResultSetsList.RemovedList)
                {
                    obj.Delete();
                }
                foreach (ArchivedSampleResultSet obj in ArchivedSampleResultSetsList.AddedList)
                {
                    // Sets Result to this wrapper's entity rather than the wrapper, so each new
                    // set refers to the saved entity before its own Save.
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
        private long idOrderValue;
		public long IdOrder{
			get{ return idOrderValue;}
			set{
				if (idOrderValue != value)
				{
					idOrderValue = value; 
					// notify event		
					OnPropertyChanged("IdOrder");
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
        private int resultStatusValue;
		public int ResultStatus{
			get{ return resultStatusValue;}
			set{
				if (resultStatusValue != value)
				{
					resultStatusValue = value; 
					// notify event		
					OnPropertyChanged("ResultStatus");
				}
			}
		}		
        private DateTime aCreatedOnValue;
		public DateTime ACreatedOn{
			get{ return aCreatedOnValue;}
			set{
				// DateTime != compares the stored values, so assigning an equal timestamp raises
				// no event.
				if (aCreatedOnValue != value)
				{
					aCreatedOnValue = value; 
					// notify event		
					OnPropertyChanged("ACreatedOn");
				}
			}
		}		
        private DateTime aModifiedOnValue;
		public DateTime AModifiedOn{
			get{ return aModifiedOnValue;}
			set{
				if (aModifiedOnValue != value)
				{
					aModifiedOnValue = value; 
					// notify event		
					OnPropertyChanged("AModifiedOn");
				}
			}
		}		
        private string aCreatedByValue;
		public string ACreatedBy{
			get{ return aCreatedByValue;}
			set{
				// Strings compare by content, so reassigning equal text is silent.
				if (aCreatedByValue != value)
				{
					aCreatedByValue = value; 
					// notify event		
					OnPropertyChanged("ACreatedBy");
				}
			}
		}		
        private string aModifiedByValue;
		public string AModifiedBy{
			get{ return aModifiedByValue;}
			set{
				if (aModifiedByValue != value)
				{
					aModifiedByValue = value; 
					// notify event		
					OnPropertyChanged("AModifiedBy");
				}
			}
		}		
        private int printsCountValue;
		public int PrintsCount{
			get{ return printsCountValue;}
			set{
				if (printsCountValue != value)
				{
					printsCountValue = value; 
					// notify event		
					OnPropertyChanged("PrintsCount");
				}
			}
		}		
		#endregion

    
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The event is raised only when at least one handler is attached.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		} 

		#endregion

	}
}
