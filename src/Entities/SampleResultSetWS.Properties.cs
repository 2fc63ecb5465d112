/*
 * Wraps a SampleResultSet record as a bindable object. Each column has a private copy whose setter
 * raises PropertyChanged only on an actual change. The related Enum, Result and Test objects are
 * read from the wrapped record on first access and cached. Reference setters keep the matching id
 * in step, using null for Enum and -1 for Result and Test when cleared. There is no child
 * collection, so UpdateFK has nothing to write.
 */
using System;
using DataAccess.Entities;
using SubSonic.Query;
using SubSonic.DataProviders;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SubSonic.Schema;
using System.Transactions;

namespace DataAccess.Entities
{
    public partial class SampleResultSetWS : INotifyPropertyChanged
    {
		/// <summary>
		/// Backing delegate; the event accessors are Synchronized, so attaching and detaching
		/// handlers lock on this instance.
		/// </summary>
		event PropertyChangedEventHandler propertyChangedHandler;
				
		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { propertyChangedHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { propertyChangedHandler -= value; }
		}
		
		/// <summary>
		/// Fires only when a handler is attached, so the property writes Init makes inside a
		/// constructor raise nothing.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (propertyChangedHandler != null)
				propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
		}
		
		private SampleResultSet entityValue;
		
		/// <summary>
		/// Only the constructors set the record; Init, Update, UpdateLite and the lazy getters all
		/// dereference it.
		/// </summary>
		public SampleResultSet Entity
		{
            get { return entityValue; }
			private set { entityValue = value; }
		}
		
		public SampleResultSetWS(SampleResultSet entity)
		{
			Entity = entity;
			Init();
		}
		
		/// <summary>
		/// Cached related objects, filled lazily from Entity or directly by the setters below.
		/// </summary>
		EnumerableValue enumValue;
		SampleResult resultValue;
		Test testValue;
		/// <summary>
		/// Column copies loaded by Init and written back by Update or UpdateLite.
		/// </summary>
		long idValue;
		long idResultValue;
		string resultValueValue;
		int isErrorValue;
		string errorMessageValue;
		DateTime createdOnValue;
		DateTime modifiedOnValue;
		string createdByValue;
		string modifiedByValue;
		long idTestValue;
		long? idEnumValue;
		

		/// <summary>
		/// IdEnum is nullable, so null marks that there is no enumerated value. While nothing is
		/// cached and IdEnum has a value, Entity.Enum is read and kept; a null from Entity leaves
		/// the cache empty and the next read tries again.
		/// </summary>
		public EnumerableValue Enum {
			get { 
			
				if (enumValue == null && IdEnum != null)
				{
					enumValue = Entity.Enum;
				}			
			
				return this.enumValue; 
				}
            set {
                if (value == null)
                {
					this.IdEnum = null;
                    this.enumValue = null;
                }
                else
                {
					this.IdEnum = value.Id;
                    this.enumValue = value;
                }
            }
		}
		
		/// <summary>
		/// Uses -1 as the no-result marker: setting Result to null stores -1, so later reads return
		/// null without consulting Entity. Setting an object with Id 12 stores 12 in IdResult.
		/// </summary>
		public SampleResult Result {
			get { 
			
				if (resultValue == null && IdResult != -1)
				{
					resultValue = Entity.Result;
				}			
			
				return this.resultValue; 
				}
            set {
                if (value == null)
                {
					this.IdResult = -1;
                    this.resultValue = null;
                }
                else
                {
					this.IdResult = value.Id;
                    this.resultValue = value;
                }
            }
		}
		
		/// <summary>
		/// Assigning IdTest directly leaves any cached Test unchanged, because the getter only
		/// loads when the cache is empty.
		/// </summary>
		public Test Test {
			get { 
			
				if (testValue == null && IdTest != -1)
				{
					testValue = Entity.Test;
				}			
			
				return this.testValue; 
				}
            set {
                if (value == null)
                {
					this.IdTest = -1;
                    this.testValue = null;
                }
                else
                {
					this.IdTest = value.Id;
                    this.testValue = value;
                }
            }
		}
		
		/// <summary>
		/// Update calls this after saving; with no child collection to write, it does nothing.
		/// </summary>
		void UpdateFK()
		{
			
		}
		
		/// <summary>
		/// Every scalar setter compares against the stored value first and raises PropertyChanged
		/// with its own name only when the two differ.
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
		public long IdResult
		{
			get
			{
				return idResultValue;
			}
			set
			{
				if (idResultValue != value)
				{
					idResultValue = value;
					OnPropertyChanged("IdResult");
				}
			}
		}
		public string ResultValue
		{
			get
			{
				return resultValueValue;
			}
			set
			{
				if (resultValueValue != value)
				{
					resultValueValue = value;
					OnPropertyChanged("ResultValue");
				}
			}
		}
		/// <summary>
		/// Held as the int copied straight from the record; no conversion to bool happens here.
		/// </summary>
		public int IsError
		{
			get
			{
				return isErrorValue;
			}
			set
			{
				if (isErrorValue != value)
				{
					isErrorValue = value;
					OnPropertyChanged("IsError");
				}
			}
		}
		public string ErrorMessage
		{
			get
			{
				return errorMessageValue;
			}
			set
			{
				if (errorMessageValue != value)
				{
					errorMessageValue = value;
					OnPropertyChanged("ErrorMessage");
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
		public long? IdEnum
		{
			get
			{
				return idEnumValue;
			}
			set
			{
				if (idEnumValue != value)
				{
					idEnumValue = value;
					OnPropertyChanged("IdEnum");
				}
			}
		}
	   }
}
