/*
 * Wraps a SampleOrder record in a bindable object. Each column is copied into a private field
 * whose setter raises PropertyChanged when the value changes. The related Methodic, Sample and
 * TaskMethodic objects are read from the wrapped record on first access and cached. Each reference
 * setter keeps its id in step, writing -1, or null for the task methodic, when cleared. Child
 * results are exposed through a change-tracking collection, and UpdateFK writes its added and
 * removed items after the order itself is saved.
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
    public partial class SampleOrderWS : INotifyPropertyChanged
    {
		/// <summary>
		/// Backing delegate for PropertyChanged; the public add and remove accessors are marked
		/// Synchronized, so subscribing and unsubscribing lock on this instance.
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
		/// Raises the event only when a handler is attached; during construction nobody has
		/// subscribed yet, so the setter calls made by Init fire nothing.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (propertyChangedHandler != null)
				propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
		}
		
		private SampleOrder entityValue;
		
		/// <summary>
		/// The wrapped record; only the constructors assign it, and Init, Update, UpdateLite and
		/// the lazy getters all read from or write to it.
		/// </summary>
		public SampleOrder Entity
		{
            get { return entityValue; }
			private set { entityValue = value; }
		}
		
		public SampleOrderWS(SampleOrder entity)
		{
			Entity = entity;
			Init();
		}
		
		/// <summary>
		/// Cached related objects, filled on first read from Entity or directly by the reference
		/// setters.
		/// </summary>
		Methodic methodicValue;
		Sample sampleValue;
		DeviceTaskMethodic taskMethodicValue;
		/// <summary>
		/// Stays null until SampleResults is first read; UpdateFK skips child syncing while it is
		/// null.
		/// </summary>
		ChangesCollection<SampleResult> SampleResultsList;
		/// <summary>
		/// Column copies loaded by Init and written back by Update or UpdateLite.
		/// </summary>
		long idValue;
		long idSampleValue;
		long idMethodicValue;
		long? idTaskMethodicValue;
		int statusValue;
		int? reasonValue;
		string commentsValue;
		DateTime createdOnValue;
		DateTime modifiedOnValue;
		string createdByValue;
		string modifiedByValue;
		string lisUserFieldValue;
		

		/// <summary>
		/// Loads lazily: when nothing is cached and IdMethodic is not the -1 marker, it takes
		/// Entity.Methodic and keeps it. If that returns null, the load is tried again on the next
		/// read. Changing IdMethodic directly does not clear an object that is already cached.
		/// </summary>
		public Methodic Methodic {
			get { 
			
				if (methodicValue == null && IdMethodic != -1)
				{
					methodicValue = Entity.Methodic;
				}			
			
				return this.methodicValue; 
				}
            // Clearing sets IdMethodic to -1 so the getter will not reload. Assigning an object
            // with Id 7 sets IdMethodic to 7 and raises PropertyChanged for IdMethodic if it was
            // different.
            set {
                if (value == null)
                {
					this.IdMethodic = -1;
                    this.methodicValue = null;
                }
                else
                {
					this.IdMethodic = value.Id;
                    this.methodicValue = value;
                }
            }
		}
		
		public Sample Sample {
			get { 
			
				if (sampleValue == null && IdSample != -1)
				{
					sampleValue = Entity.Sample;
				}			
			
				return this.sampleValue; 
				}
            set {
                if (value == null)
                {
					this.IdSample = -1;
                    this.sampleValue = null;
                }
                else
                {
					this.IdSample = value.Id;
                    this.sampleValue = value;
                }
            }
		}
		
		/// <summary>
		/// Same lazy pattern, but the id is nullable, so null rather than -1 marks that there is no
		/// related task methodic.
		/// </summary>
		public DeviceTaskMethodic TaskMethodic {
			get { 
			
				if (taskMethodicValue == null && IdTaskMethodic != null)
				{
					taskMethodicValue = Entity.TaskMethodic;
				}			
			
				return this.taskMethodicValue; 
				}
            set {
                if (value == null)
                {
					this.IdTaskMethodic = null;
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
		/// Created once around Entity.SampleResults and then reused, so additions and removals made
		/// through it are remembered until UpdateFK runs.
		/// </summary>
		public ICollection<SampleResult> SampleResults 
		{
			get
			{
				if (SampleResultsList == null)
				{
					SampleResultsList = new ChangesCollection<SampleResult>(Entity.SampleResults);
				}
			
				return SampleResultsList; 
			}

		}
		
		/// <summary>
		/// Applies pending child changes: removed results are deleted first, then added results are
		/// pointed at the wrapped order and saved.
		/// </summary>
		void UpdateFK()
		{
						
			if (SampleResultsList != null)
			{
				foreach (SampleResult ent in SampleResultsList.RemovedList)
				{
					ent.Delete();
				}
			
				foreach (SampleResult ent in SampleResultsList.AddedList)
				{
					// Linking each new result to Entity before its Save is what ties it to this
					// order.
					ent.Order = Entity;
					ent.Save();
				}
			}
			
		}
		
		/// <summary>
		/// Each scalar setter stores the value and raises PropertyChanged with the property's name
		/// only when the value differs, so reassigning an equal value is silent.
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
		public long IdSample
		{
			get
			{
				return idSampleValue;
			}
			set
			{
				if (idSampleValue != value)
				{
					idSampleValue = value;
					OnPropertyChanged("IdSample");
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
		public long? IdTaskMethodic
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
		public int Status
		{
			get
			{
				return statusValue;
			}
			set
			{
				if (statusValue != value)
				{
					statusValue = value;
					OnPropertyChanged("Status");
				}
			}
		}
		public int? Reason
		{
			get
			{
				return reasonValue;
			}
			set
			{
				if (reasonValue != value)
				{
					reasonValue = value;
					OnPropertyChanged("Reason");
				}
			}
		}
		public string Comments
		{
			get
			{
				return commentsValue;
			}
			set
			{
				if (commentsValue != value)
				{
					commentsValue = value;
					OnPropertyChanged("Comments");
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
		public string LisUserField
		{
			get
			{
				return lisUserFieldValue;
			}
			set
			{
				if (lisUserFieldValue != value)
				{
					lisUserFieldValue = value;
					OnPropertyChanged("LisUserField");
				}
			}
		}
	   }
}
