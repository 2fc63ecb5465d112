/*
 * Wraps an ArchivedSampleResultSet entity as a bindable object whose five properties raise
 * PropertyChanged when they change. Constructors copy the entity's columns in; Update copies them
 * back, saves, and reloads the wrapper, while UpdateLite copies without saving. The Result
 * navigation property loads the parent result lazily and stores -1 in IdResult when cleared. There
 * is no child collection, so UpdateFK does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using DataAccess.Managers;
using SubSonic;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	public class ArchivedSampleResultSetWS : INotifyPropertyChanged
    {
        /// <summary>
        /// The wrapped entity; only the constructors assign it.
        /// </summary>
        public ArchivedSampleResultSet Entity { get; private set; }

        /// <summary>
        /// A null entity throws NullReferenceException as soon as Init reads it.
        /// </summary>
        public ArchivedSampleResultSetWS(ArchivedSampleResultSet entity)
        {
            Entity = entity;
            Init();
        }

        private void Init() {

			Id = Entity.Id;
			IdResult = Entity.IdResult;
			ResultValue = Entity.ResultValue;
			IsError = Entity.IsError;
			ErrorMessage = Entity.ErrorMessage;
        }

		/// <summary>
		/// Init after Save refreshes the wrapper from the saved entity, raising PropertyChanged for
		/// values that differ.
		/// </summary>
		public void Update() {

			Entity.Id = Id;
			Entity.IdResult = IdResult;
			Entity.ResultValue = ResultValue;
			Entity.IsError = IsError;
			Entity.ErrorMessage = ErrorMessage;
            Entity.Save();
            Init();
            UpdateFK();
		}

		/// <summary>
		/// Leaves the entity unsaved; a later Save on the entity or Update on the wrapper persists
		/// it.
		/// </summary>
		public void UpdateLite()
		{

			Entity.Id = Id;
			Entity.IdResult = IdResult;
			Entity.ResultValue = ResultValue;
			Entity.IsError = IsError;
			Entity.ErrorMessage = ErrorMessage;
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
		public ArchivedSampleResultSetWS()
		{
			Entity = new ArchivedSampleResultSet(); 
			Init(); 
		}

		#endregion

        #region Navigation Properties

		/// <summary>
		/// Once loaded, this cache is kept until the Result setter replaces it; changing IdResult
		/// directly leaves it as is.
		/// </summary>
		private ArchivedSampleResult resultValue;
        public ArchivedSampleResult Result
        {
            get 
            {
                // With IdResult 3 and nothing cached the entity's Result is loaded; with -1 null
                // is returned without a load.
                if (resultValue == null && IdResult != -1)
                {
                    resultValue = Entity.Result; 
                }
                return resultValue;
            }
            set 
            { 
                // Null stores -1 in IdResult, otherwise the result's Id.
                if (value == null)
                {
                    IdResult = -1;
                    resultValue = null;
                }
                else
                {
                    IdResult = value.Id;
                    resultValue = value;
                }
            }
        }


        /// <summary>
        /// Update still calls this after Init; with no child collection there is nothing to delete
        /// or save.
        /// </summary>
        private void UpdateFK()
        {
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
        private long idResultValue;
		public long IdResult{
			get{ return idResultValue;}
			set{
				if (idResultValue != value)
				{
					idResultValue = value; 
					// notify event		
					OnPropertyChanged("IdResult");
				}
			}
		}		
        private string resultValueValue;
		public string ResultValue{
			get{ return resultValueValue;}
			set{
				// String comparison is by content, so reassigning equal text raises nothing.
				if (resultValueValue != value)
				{
					resultValueValue = value; 
					// notify event		
					OnPropertyChanged("ResultValue");
				}
			}
		}		
        private int isErrorValue;
		public int IsError{
			get{ return isErrorValue;}
			set{
				if (isErrorValue != value)
				{
					isErrorValue = value; 
					// notify event		
					OnPropertyChanged("IsError");
				}
			}
		}		
        private string errorMessageValue;
		public string ErrorMessage{
			get{ return errorMessageValue;}
			set{
				if (errorMessageValue != value)
				{
					errorMessageValue = value; 
					// notify event		
					OnPropertyChanged("ErrorMessage");
				}
			}
		}		
		#endregion

    
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Skips raising the event when no handler is attached.
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		} 

		#endregion

	}
}
