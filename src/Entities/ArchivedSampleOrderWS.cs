/*
 * Wraps an ArchivedSampleOrder entity as a bindable object with seven properties that raise
 * PropertyChanged. Constructors copy the entity's columns in; Update copies them back, saves,
 * reloads the wrapper and then deletes or saves pending sample results, while UpdateLite only
 * copies values back. Methodic and Sample load lazily and use -1 for no link, but TaskMethodic
 * uses null because IdTaskMethodic is a nullable long. Related objects set through navigation
 * properties change only the wrapper's id properties until one of the update methods runs.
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
	public class ArchivedSampleOrderWS : INotifyPropertyChanged
    {
        /// <summary>
        /// The wrapped entity; only the constructors assign it.
        /// </summary>
        public ArchivedSampleOrder Entity { get; private set; }

        /// <summary>
        /// Init reads the entity immediately, so passing null throws NullReferenceException.
        /// </summary>
        public ArchivedSampleOrderWS(ArchivedSampleOrder entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Each setter called here raises PropertyChanged only if the value differs from the
        /// current field.
        /// </summary>
        private void Init() {

			Id = Entity.Id;
			IdSample = Entity.IdSample;
			IdMethodic = Entity.IdMethodic;
			IdTaskMethodic = Entity.IdTaskMethodic;
			Status = Entity.Status;
			Reason = Entity.Reason;
			Comments = Entity.Comments;
        }

		/// <summary>
		/// Save runs before Init so the wrapper shows the saved entity's values, and UpdateFK runs
		/// last so new results are attached to an already-saved order.
		/// </summary>
		public void Update() {

			Entity.Id = Id;
			Entity.IdSample = IdSample;
			Entity.IdMethodic = IdMethodic;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.Status = Status;
			Entity.Reason = Reason;
			Entity.Comments = Comments;
            Entity.Save();
            Init();
            UpdateFK();
		}

		/// <summary>
		/// Copies all seven values into the entity without saving and without processing
		/// ArchivedSampleResults.
		/// </summary>
		public void UpdateLite()
		{

			Entity.Id = Id;
			Entity.IdSample = IdSample;
			Entity.IdMethodic = IdMethodic;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.Status = Status;
			Entity.Reason = Reason;
			Entity.Comments = Comments;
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
		public ArchivedSampleOrderWS()
		{
			Entity = new ArchivedSampleOrder(); 
			Init(); 
		}

		#endregion

        #region Navigation Properties

		/// <summary>
		/// After loading, the cached Methodic is kept even if IdMethodic is later changed directly.
		/// </summary>
		private Methodic methodicValue;
        public Methodic Methodic
        {
            get 
            {
                // With IdMethodic 12 and nothing cached the entity's Methodic is loaded; with -1
                // the getter returns null and the entity is not asked.
                if (methodicValue == null && IdMethodic != -1)
                {
                    methodicValue = Entity.Methodic; 
                }
                return methodicValue;
            }
            set 
            { 
                // Null stores -1 in IdMethodic, otherwise value.Id, raising PropertyChanged if the
                // id changes.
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
        
		private ArchivedSample sampleValue;
        public ArchivedSample Sample
        {
            get 
            {
                if (sampleValue == null && IdSample != -1)
                {
                    sampleValue = Entity.Sample; 
                }
                return sampleValue;
            }
            set 
            { 
                if (value == null)
                {
                    IdSample = -1;
                    sampleValue = null;
                }
                else
                {
                    IdSample = value.Id;
                    sampleValue = value;
                }
            }
        }
        
		private ArchivedDeviceTaskMethodic taskMethodicValue;
        public ArchivedDeviceTaskMethodic TaskMethodic
        {
            get 
            {
                // Null, not -1, marks no link here: IdTaskMethodic is nullable, so a comparison
                // with -1 would still load for a null id.
                if (taskMethodicValue == null && IdTaskMethodic != null)
                {
                    taskMethodicValue = Entity.TaskMethodic; 
                }
                return taskMethodicValue;
            }
            set 
            { 
                // Null clears IdTaskMethodic to null; a non-null value's Id is converted to the
                // nullable type.
                if (value == null)
                {
                    IdTaskMethodic = null;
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
		/// Built on first read of ArchivedSampleResults from the entity's collection; if never
		/// read, Update skips child handling.
		/// </summary>
		private ChangesCollection<ArchivedSampleResult> ArchivedSampleResultsList;

        public ICollection<ArchivedSampleResult> ArchivedSampleResults
        {
            get
            {
                if (ArchivedSampleResultsList == null)
                {
                    ArchivedSampleResultsList = new ChangesCollection<ArchivedSampleResult>(Entity.ArchivedSampleResults);
                }
                return ArchivedSampleResultsList;
            }
        }

        /// <summary>
        /// Deletes removed results first, then sets Order on each added result to this entity and
        /// saves it.
        /// </summary>
        private void UpdateFK()
        {
            if (ArchivedSampleResultsList != null)
            {
                foreach (ArchivedSampleResult obj in ArchivedSampleResultsList.RemovedList)
                {
                    obj.Delete();
                }
                foreach (ArchivedSampleResult obj in ArchivedSampleResultsList.AddedList)
                {
                    obj.Order = Entity;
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
        private long idSampleValue;
		public long IdSample{
			get{ return idSampleValue;}
			set{
				if (idSampleValue != value)
				{
					idSampleValue = value; 
					// notify event		
					OnPropertyChanged("IdSample");
				}
			}
		}		
        private long idMethodicValue;
		public long IdMethodic{
			get{ return idMethodicValue;}
			set{
				if (idMethodicValue != value)
				{
					idMethodicValue = value; 
					// notify event		
					OnPropertyChanged("IdMethodic");
				}
			}
		}		
        /// <summary>
        /// Lifted comparison: null equals null, so clearing an already null id raises nothing,
        /// while null against 5 counts as a change.
        /// </summary>
        private Nullable<long> idTaskMethodicValue;
		public Nullable<long> IdTaskMethodic{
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
        private int statusValue;
		public int Status{
			get{ return statusValue;}
			set{
				if (statusValue != value)
				{
					statusValue = value; 
					// notify event		
					OnPropertyChanged("Status");
				}
			}
		}		
        private Nullable<int> reasonValue;
		public Nullable<int> Reason{
			get{ return reasonValue;}
			set{
				if (reasonValue != value)
				{
					reasonValue = value; 
					// notify event		
					OnPropertyChanged("Reason");
				}
			}
		}		
        private string commentsValue;
		/// <summary>
		/// String != compares contents, so assigning an equal string raises no event.
		/// </summary>
		public string Comments{
			get{ return commentsValue;}
			set{
				if (commentsValue != value)
				{
					commentsValue = value; 
					// notify event		
					OnPropertyChanged("Comments");
				}
			}
		}		
		#endregion

    
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The event is raised only when a handler is attached.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		} 

		#endregion

	}
}
