/*
 * Wraps a RunResultSet record in an object that raises PropertyChanged, using the same copy-in,
 * copy-out pattern as the other wrappers. Init fills the properties from the record, Update writes
 * them back, saves and re-reads, and UpdateLite only writes them back. It holds no child lists;
 * its only link is the parent RunResult, whose id is kept in IdResult and whose object is cached
 * in resultValue. IdEnum is nullable and copied as it is, so a null on the record stays null here.
 */
using System.ComponentModel;
using System;
namespace DataAccess.Entities
{

    public  class RunResultSetWS 
    {
		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged with the given name, or does nothing when no handler is attached.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
		    if (PropertyChanged != null)
		        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
		/// <summary>
		/// Cached parent result; changing IdResult directly does not reset it.
		/// </summary>
		RunResult resultValue = null;

		#region FIELDS

		long idValue;
		/// <summary>
		/// Each setter stores and notifies only on a real change.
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

		long idResultValue;
		public long IdResult
		{
			get { return idResultValue; }
			set 
			{
			    if (!(idResultValue == value))
			    {
			        idResultValue = value; 
			        OnPropertyChanged("IdResult");
			    }
			}
		}

		string resultValueValue;
		public string ResultValue
		{
			get { return resultValueValue; }
			set 
			{
			    if (resultValueValue != value)
			    {
			        resultValueValue = value; 
			        OnPropertyChanged("ResultValue");
			    }
			}
		}

		int isErrorValue;
		public int IsError
		{
			get { return isErrorValue; }
			set 
			{
			    if (!(isErrorValue == value))
			    {
			        isErrorValue = value; 
			        OnPropertyChanged("IsError");
			    }
			}
		}

		string errorMessageValue;
		public string ErrorMessage
		{
			get { return errorMessageValue; }
			set 
			{
			    if (errorMessageValue != value)
			    {
			        errorMessageValue = value; 
			        OnPropertyChanged("ErrorMessage");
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

		long idTestValue;
		public long IdTest
		{
			get { return idTestValue; }
			set 
			{
			    if (!(idTestValue == value))
			    {
			        idTestValue = value; 
			        OnPropertyChanged("IdTest");
			    }
			}
		}

		/// <summary>
		/// Nullable id: the != test treats two nulls as equal, so going from null to null raises no
		/// event, while going from null to a value, or back, does.
		/// </summary>
		long? idEnumValue;
		public long? IdEnum
		{
			get { return idEnumValue; }
			set 
			{
			    if (idEnumValue != value)
			    {
			        idEnumValue = value; 
			        OnPropertyChanged("IdEnum");
			    }
			}
		}

  		#endregion

		RunResultSet _entity;
		public RunResultSet Entity
		{
			get {return _entity; }
			private set { _entity = value; }
		}

		/// <summary>
		/// The record must not be null, because Init reads it straight away.
		/// </summary>
		public RunResultSetWS(RunResultSet entity)
		{
		    Entity = entity;
		    Init();
		}

		/// <summary>
		/// Pulls every column from the record; used by both constructors and after each save.
		/// </summary>
		void Init()
		{
			Id = Entity.Id;
			IdResult = Entity.IdResult;
			ResultValue = Entity.ResultValue;
			IsError = Entity.IsError;
			ErrorMessage = Entity.ErrorMessage;
			CreatedOn = Entity.CreatedOn;
			ModifiedOn = Entity.ModifiedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedBy = Entity.ModifiedBy;
			IdTest = Entity.IdTest;
			IdEnum = Entity.IdEnum;
		}

		/// <summary>
		/// Writes back and saves, then re-reads so that any value the save sets on the record is
		/// reflected here.
		/// </summary>
		public void Update()
		{
			
			Entity.Id = Id;
			Entity.IdResult = IdResult;
			Entity.ResultValue = ResultValue;
			Entity.IsError = IsError;
			Entity.ErrorMessage = ErrorMessage;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.IdTest = IdTest;
			Entity.IdEnum = IdEnum;
			
			Entity.Save();
			Init();
			
			UpdateFK();
		}

		/// <summary>
		/// Copies into the record without saving; the caller must save it later.
		/// </summary>
		public void UpdateLite()
		{
			
			Entity.Id = Id;
			Entity.IdResult = IdResult;
			Entity.ResultValue = ResultValue;
			Entity.IsError = IsError;
			Entity.ErrorMessage = ErrorMessage;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.IdTest = IdTest;
			Entity.IdEnum = IdEnum;
			
			
		}
		public RunResultSetWS() 
		{ 
			Entity = new RunResultSet(); 
			Init(); 
		}

		public System.Collections.Generic.IList<global::SubSonic.Schema.IColumn> Columns  { get { return Entity.Columns; } }

		public override string ToString()
		{
			if (Entity != null) { return Entity.ToString(); } else return base.ToString();
		}

		/// <summary>
		/// -1 stands for no parent: the getter loads through the record only when IdResult is not
		/// -1, and assigning null sets -1. Assigning a RunResult whose Id is 15 sets IdResult to 15
		/// and caches that object.
		/// </summary>
		public RunResult Result
		{
			get
			{
				if (resultValue == null && IdResult != -1)
				{
					resultValue = Entity.Result;
				}
				return resultValue;
			}
			set
			{				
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

		void UpdateFK()
		{
		}

    }
}
