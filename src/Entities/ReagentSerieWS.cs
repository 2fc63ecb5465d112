/*
 * Wraps a ReagentSerie entity as an editable copy of its nine columns that raises PropertyChanged
 * on each real change, along with a cached Methodic reference and lazy change trackers over five
 * child collections. Values move from entity to wrapper in Init and back in UpdateLite or Update.
 * Update also saves the entity, reloads the wrapper, and then deletes or saves the tracked
 * children in UpdateFK. Added Methodic items are linked through LastUsedSerie, while the other
 * child types use Serie.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SubSonic.DataProviders;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities
{
    /// <summary>
    /// A class which represents the ReagentSerie table in the TestQLDb Database.
    /// </summary>
	public class ReagentSerieWS : System.ComponentModel.INotifyPropertyChanged
    {
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void OnPropertyChanged(string propertyName)
        {
            if(PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
		public ReagentSerie Entity { get; private set; }
		public ReagentSerieWS(ReagentSerie entity) 
		{
			Entity = entity;
			Init();
		}
		
		/// <summary>
		/// Runs from both constructors and again after Save; because the setters skip equal values,
		/// a reload raises PropertyChanged only for columns whose entity value differs from the
		/// wrapper's.
		/// </summary>
		void Init()
		{
			Id = Entity.Id;
			IdMethodic = Entity.IdMethodic;
			Serie = Entity.Serie;
			ExpirationOn = Entity.ExpirationOn;
			Status = Entity.Status;
			CreatedOn = Entity.CreatedOn;
			ModifiedOn = Entity.ModifiedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedBy = Entity.ModifiedBy;
		}
		
		/// <summary>
		/// The order matters: fields are copied in, the entity is saved, Init pulls the saved state
		/// back, and only then are child rows written, each pointing at the saved entity.
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.IdMethodic = IdMethodic;
			Entity.Serie = Serie;
			Entity.ExpirationOn = ExpirationOn;
			Entity.Status = Status;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.Save();
			Init();
			UpdateFK();
		}
		
		/// <summary>
		/// Copies the same nine values but neither saves nor touches the child collections, so
		/// tracked adds and removes wait for a later Update.
		/// </summary>
		public void UpdateLite()
		{
			Entity.Id = Id;
			Entity.IdMethodic = IdMethodic;
			Entity.Serie = Serie;
			Entity.ExpirationOn = ExpirationOn;
			Entity.Status = Status;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
		}
		
		/// <summary>
		/// Starts from a new ReagentSerie, so the wrapper's initial values are whatever that entity
		/// holds when it is constructed.
		/// </summary>
		public ReagentSerieWS()
		{
			Entity = new ReagentSerie();
			Init();
		}
		
		public IList<IColumn> Columns
        {
            get { return Entity.Columns; }
        }
		
		/// <summary>
		/// The text comes from the entity; base ToString is used only when Entity is null.
		/// </summary>
		public override string ToString()
        {
            if(Entity != null)
            {
				return Entity.ToString();
            }
            else return base.ToString();
        }
		
		/// <summary>
		/// Stays null until ArchivedDeviceTaskMethodics is read, and UpdateFK skips null trackers,
		/// so a collection that is never touched causes no Delete or Save calls.
		/// </summary>
		ChangesCollection<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodicsList;
		
		public ICollection<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodics
        {
            get
			{
				if(ArchivedDeviceTaskMethodicsList == null)
				{
					ArchivedDeviceTaskMethodicsList = new ChangesCollection<ArchivedDeviceTaskMethodic>( Entity.ArchivedDeviceTaskMethodics );
				}
				return ArchivedDeviceTaskMethodicsList;
			}
        }	
		
		ChangesCollection<CalibrationTaskMethodic> CalibrationTaskMethodicsList;
		
		public ICollection<CalibrationTaskMethodic> CalibrationTaskMethodics
        {
            get
			{
				if(CalibrationTaskMethodicsList == null)
				{
					CalibrationTaskMethodicsList = new ChangesCollection<CalibrationTaskMethodic>( Entity.CalibrationTaskMethodics );
				}
				return CalibrationTaskMethodicsList;
			}
        }	
		
		ChangesCollection<DeviceTaskMethodic> DeviceTaskMethodicsList;
		
		public ICollection<DeviceTaskMethodic> DeviceTaskMethodics
        {
            get
			{
				if(DeviceTaskMethodicsList == null)
				{
					DeviceTaskMethodicsList = new ChangesCollection<DeviceTaskMethodic>( Entity.DeviceTaskMethodics );
				}
				return DeviceTaskMethodicsList;
			}
        }	
		
		ChangesCollection<Methodic> MethodicsList;
		
		/// <summary>
		/// UpdateFK links items added here back through LastUsedSerie, a separate relation from the
		/// single Methodic property tied to IdMethodic.
		/// </summary>
		public ICollection<Methodic> Methodics
        {
            get
			{
				if(MethodicsList == null)
				{
					MethodicsList = new ChangesCollection<Methodic>( Entity.Methodics );
				}
				return MethodicsList;
			}
        }	
		
		Methodic methodicValue;
		
		/// <summary>
		/// Loads Entity.Methodic lazily unless IdMethodic is -1. Setting null stores -1 and clears
		/// the cache; setting a methodic with Id 5 stores 5 and caches it. The new id reaches the
		/// entity only through UpdateLite or Update.
		/// </summary>
		public Methodic Methodic
        {
            get
			{
				if(methodicValue == null && IdMethodic != -1)
				{
					methodicValue = Entity.Methodic;
				}
				return methodicValue;
			}
            set
            {
				if(value == null)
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
		
		ChangesCollection<SerieValue> SerieValuesList;
		
		public ICollection<SerieValue> SerieValues
        {
            get
			{
				if(SerieValuesList == null)
				{
					SerieValuesList = new ChangesCollection<SerieValue>( Entity.SerieValues );
				}
				return SerieValuesList;
			}
        }	
		
		/// <summary>
		/// For each tracker that exists, deletes all removed items first, then assigns this entity
		/// to each added item and saves it. Methodic items get the entity as LastUsedSerie; the
		/// other four types get it as Serie. Example: two SerieValues added and none removed gives
		/// two Save calls and no Delete.
		/// </summary>
		void UpdateFK()
		{
			if(ArchivedDeviceTaskMethodicsList != null)
    		{
        		foreach (ArchivedDeviceTaskMethodic item in ArchivedDeviceTaskMethodicsList.RemovedList)
				{
					item.Delete();
				}
				foreach (ArchivedDeviceTaskMethodic item in ArchivedDeviceTaskMethodicsList.AddedList)
				{
					item.Serie = Entity;
					item.Save();
				}
    		}
			if(CalibrationTaskMethodicsList != null)
    		{
        		foreach (CalibrationTaskMethodic item in CalibrationTaskMethodicsList.RemovedList)
				{
					item.Delete();
				}
				foreach (CalibrationTaskMethodic item in CalibrationTaskMethodicsList.AddedList)
				{
					item.Serie = Entity;
					item.Save();
				}
    		}
			if(DeviceTaskMethodicsList != null)
    		{
        		foreach (DeviceTaskMethodic item in DeviceTaskMethodicsList.RemovedList)
				{
					item.Delete();
				}
				foreach (DeviceTaskMethodic item in DeviceTaskMethodicsList.AddedList)
				{
					item.Serie = Entity;
					item.Save();
				}
    		}
			if(MethodicsList != null)
    		{
        		foreach (Methodic item in MethodicsList.RemovedList)
				{
					item.Delete();
				}
				foreach (Methodic item in MethodicsList.AddedList)
				{
					item.LastUsedSerie = Entity;
					item.Save();
				}
    		}
			if(SerieValuesList != null)
    		{
        		foreach (SerieValue item in SerieValuesList.RemovedList)
				{
					item.Delete();
				}
				foreach (SerieValue item in SerieValuesList.AddedList)
				{
					item.Serie = Entity;
					item.Save();
				}
    		}
		}
		
		long idValue;
		
		public long Id
        {
            get
			{
				return idValue;
			}
            set
            {
				if(idValue != value )
            	{
					idValue = value;
					OnPropertyChanged("Id");
				}
            }
        }
		
		long idMethodicValue;
		
		public long IdMethodic
        {
            get
			{
				return idMethodicValue;
			}
            set
            {
				if(idMethodicValue != value )
            	{
					idMethodicValue = value;
					OnPropertyChanged("IdMethodic");
				}
            }
        }
		
		/// <summary>
		/// Backing field for the Serie text column, distinct from the Serie reference that UpdateFK
		/// sets on child items.
		/// </summary>
		string serieValue;
		
		public string Serie
        {
            get
			{
				return serieValue;
			}
            set
            {
				if(serieValue != value )
            	{
					serieValue = value;
					OnPropertyChanged("Serie");
				}
            }
        }
		
		DateTime expirationOnValue;
		
		public DateTime ExpirationOn
        {
            get
			{
				return expirationOnValue;
			}
            set
            {
				// DateTime != compares ticks only, so a value that differs only in Kind leaves
				// expirationOnValue unchanged and raises nothing.
				if(expirationOnValue != value )
            	{
					expirationOnValue = value;
					OnPropertyChanged("ExpirationOn");
				}
            }
        }
		
		int statusValue;
		
		public int Status
        {
            get
			{
				return statusValue;
			}
            set
            {
				if(statusValue != value )
            	{
					statusValue = value;
					OnPropertyChanged("Status");
				}
            }
        }
		
		DateTime createdOnValue;
		
		public DateTime CreatedOn
        {
            get
			{
				return createdOnValue;
			}
            set
            {
				if(createdOnValue != value )
            	{
					createdOnValue = value;
					OnPropertyChanged("CreatedOn");
				}
            }
        }
		
		DateTime modifiedOnValue;
		
		public DateTime ModifiedOn
        {
            get
			{
				return modifiedOnValue;
			}
            set
            {
				if(modifiedOnValue != value )
            	{
					modifiedOnValue = value;
					OnPropertyChanged("ModifiedOn");
				}
            }
        }
		
		string createdByValue;
		
		public string CreatedBy
        {
            get
			{
				return createdByValue;
			}
            set
            {
				if(createdByValue != value )
            	{
					createdByValue = value;
					OnPropertyChanged("CreatedBy");
				}
            }
        }
		
		string modifiedByValue;
		public string ModifiedBy
        {
            get
			{
				return modifiedByValue;
			}
            set
            {
				// Like the other setters, raises PropertyChanged only when the string content
				// differs, with null and empty counted as different.
				if(modifiedByValue != value )
            	{
					modifiedByValue = value;
					OnPropertyChanged("ModifiedBy");
				}
            }
        }
    }
}
