/*
 * Wraps a SampleResult record for data binding. Column values live in private copies whose setters
 * raise PropertyChanged only on change. The related Order, Task and TaskMethodic objects are read
 * from the wrapped record on first access and cached, each using -1 as its id for none. Child
 * result sets are exposed through a change-tracking collection built over the record's own set.
 * After the result itself is saved, UpdateFK deletes removed sets and attaches and saves added
 * ones.
 */
using System;
using System.Collections.Generic;
using DataAccess.Entities;
using SubSonic.Query;
using SubSonic.DataProviders;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SubSonic.Schema;
using System.Transactions;

namespace DataAccess.Entities
{
    public partial class SampleResultWS : INotifyPropertyChanged
    {
		/// <summary>
		/// Backing delegate for the event; the Synchronized accessors lock this instance while
		/// handlers are added or removed.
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
		/// Does nothing until someone subscribes, which is why the assignments Init makes in the
		/// constructors raise nothing.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (propertyChangedHandler != null)
				propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
		}
		
		private SampleResult entityValue;
		
		/// <summary>
		/// Set only by the constructors; every lazy getter and the Init, Update and UpdateLite
		/// copies go through it.
		/// </summary>
		public SampleResult Entity
		{
            get { return entityValue; }
			private set { entityValue = value; }
		}
		
		public SampleResultWS(SampleResult entity)
		{
			Entity = entity;
			Init();
		}
		
		/// <summary>
		/// Related objects cached after first read or after assignment through the setters.
		/// </summary>
		SampleOrder orderValue;
		DeviceTask taskValue;
		DeviceTaskMethodic taskMethodicValue;
		/// <summary>
		/// Null until SampleResultSets is read; while it is null, UpdateFK writes no children.
		/// </summary>
		ChangesCollection<SampleResultSet> SampleResultSetsList;
		long idValue;
		long idOrderValue;
		long idTaskMethodicValue;
		long idTaskValue;
		int resultStatusValue;
		DateTime createdOnValue;
		DateTime modifiedOnValue;
		string createdByValue;
		string modifiedByValue;
		int printsCountValue;
		

		/// <summary>
		/// Checks the idOrderValue field, which the IdOrder property also reads. When nothing is
		/// cached and the id is not -1, it takes Entity.Order and keeps it; a null result is tried
		/// again on the next read.
		/// </summary>
		public SampleOrder Order {
			get { 
			
				if (orderValue == null && idOrderValue != -1)
				{
					orderValue = Entity.Order;
				}			
			
				return this.orderValue; 
				}
            // Null stores -1 in IdOrder so the getter stops loading. An order with Id 5 stores 5
            // and raises PropertyChanged for IdOrder if the id changed.
            set {
                if (value == null)
                {
					this.IdOrder = -1;
                    this.orderValue = null;
                }
                else
                {
					this.IdOrder = value.Id;
                    this.orderValue = value;
                }
            }
		}
		
		public DeviceTask Task {
			get { 
			
				if (taskValue == null && idTaskValue != -1)
				{
					taskValue = Entity.Task;
				}			
			
				return this.taskValue; 
				}
            set {
                if (value == null)
                {
					this.IdTask = -1;
                    this.taskValue = null;
                }
                else
                {
					this.IdTask = value.Id;
                    this.taskValue = value;
                }
            }
		}
		
		/// <summary>
		/// Here IdTaskMethodic is a plain long, so -1 rather than null marks that there is no
		/// related task methodic.
		/// </summary>
		public DeviceTaskMethodic TaskMethodic {
			get { 
			
				if (taskMethodicValue == null && idTaskMethodicValue != -1)
				{
					taskMethodicValue = Entity.TaskMethodic;
				}			
			
				return this.taskMethodicValue; 
				}
            set {
                if (value == null)
                {
					this.IdTaskMethodic = -1;
                    this.taskMethodicValue = null;
                }
                else
                {
					this.IdTaskMethodic = value.Id;
                    this.taskMethodicValue = value;
                }
            }
		}
		
		/// <summary>
		/// Built once over Entity.SampleResultSets and reused, so changes made through it
		/// accumulate until UpdateFK runs.
		/// </summary>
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
		
		/// <summary>
		/// Removed sets are deleted first; each added set then has Result pointed at this record
		/// and is saved.
		/// </summary>
		void UpdateFK()
		{
						
			if (SampleResultSetsList != null)
			{
				foreach (SampleResultSet ent in SampleResultSetsList.RemovedList)
				{
					ent.Delete();
				}
			
				foreach (SampleResultSet ent in SampleResultSetsList.AddedList)
				{
					// This assignment links the new set to the wrapped result before it is
					// written.
					ent.Result = Entity;
					ent.Save();
				}
			}
			
		}
		
		/// <summary>
		/// Each scalar setter raises PropertyChanged with its name only when the new value differs,
		/// so assigning an equal value is silent.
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
		public long IdOrder
		{
			get
			{
				return idOrderValue;
			}
			set
			{
				if (idOrderValue != value)
				{
					idOrderValue = value;
					OnPropertyChanged("IdOrder");
				}
			}
		}
		public long IdTaskMethodic
		{
			get
			{
				return idTaskMethodicValue;
			}
			set
			{
				if (idTaskMethodicValue != value)
				{
					idTaskMethodicValue = value;
					OnPropertyChanged("IdTaskMethodic");
				}
			}
		}
		public long IdTask
		{
			get
			{
				return idTaskValue;
			}
			set
			{
				if (idTaskValue != value)
				{
					idTaskValue = value;
					OnPropertyChanged("IdTask");
				}
			}
		}
		public int ResultStatus
		{
			get
			{
				return resultStatusValue;
			}
			set
			{
				if (resultStatusValue != value)
				{
					resultStatusValue = value;
					OnPropertyChanged("ResultStatus");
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
		public int PrintsCount
		{
			get
			{
				return printsCountValue;
			}
			set
			{
				if (printsCountValue != value)
				{
					printsCountValue = value;
					OnPropertyChanged("PrintsCount");
				}
			}
		}
	   }
}
