/*
 * Wraps a ReactionMix entity in an editable object that raises PropertyChanged, holding its own
 * copy of each column value and lazily wrapping the entity's child collections. Init copies entity
 * values into the wrapper's properties, and edits stay in the wrapper until UpdateLite or Update
 * copies them back. Update also calls Save on the entity, re-reads it through Init, and then
 * UpdateFK deletes removed children and saves added ones linked to the entity. The Methodic
 * reference is cached and tied to IdMethodic, where -1 means no link.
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
    /// A class which represents the ReactionMix table in the TestQLDb Database.
    /// </summary>
	public class ReactionMixWS : System.ComponentModel.INotifyPropertyChanged
    {
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanged only when a handler is attached; each property setter calls it
		/// with its own name, and only after the stored value has actually changed.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
        {
            if(PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
		public ReactionMix Entity { get; private set; }
		/// <summary>
		/// Init reads Entity at once, so passing null throws a NullReferenceException from Init.
		/// </summary>
		public ReactionMixWS(ReactionMix entity) 
		{
			Entity = entity;
			Init();
		}
		
		/// <summary>
		/// Copies each column from the entity into the wrapper's properties. The setters compare
		/// before assigning, so only values that differ from the current ones raise
		/// PropertyChanged, which matters when Update calls this again after Save.
		/// </summary>
		void Init()
		{
			Id = Entity.Id;
			Name = Entity.Name;
			Designation = Entity.Designation;
			IdMethodic = Entity.IdMethodic;
			CreatedOn = Entity.CreatedOn;
			ModifiedOn = Entity.ModifiedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedBy = Entity.ModifiedBy;
		}
		
		/// <summary>
		/// Writes every wrapper property back into the entity, saves it, then runs Init so the
		/// wrapper reflects the entity after Save. UpdateFK runs last, so child rows added through
		/// the collections are linked to the entity only after the entity's own Save.
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.Designation = Designation;
			Entity.IdMethodic = IdMethodic;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.Save();
			Init();
			UpdateFK();
		}
		
		/// <summary>
		/// Does the same copy as Update but skips Save, Init and UpdateFK: the entity holds the
		/// edits, nothing is saved, and changes made through the child collections stay pending.
		/// </summary>
		public void UpdateLite()
		{
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.Designation = Designation;
			Entity.IdMethodic = IdMethodic;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
		}
		
		/// <summary>
		/// Wraps a fresh ReactionMix; Init copies its initial values before any handler can be
		/// attached.
		/// </summary>
		public ReactionMixWS()
		{
			Entity = new ReactionMix();
			Init();
		}
		
		public IList<IColumn> Columns
        {
            get { return Entity.Columns; }
        }
		
		public override string ToString()
        {
            if(Entity != null)
            {
				return Entity.ToString();
            }
            else return base.ToString();
        }
		
		/// <summary>
		/// Created on the first read of ArchivedDeviceTaskMethodicPositions. If that property is
		/// never read, the field stays null and UpdateFK skips it.
		/// </summary>
		ChangesCollection<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositionsList;
		
		/// <summary>
		/// Wraps the entity's collection in a ChangesCollection once and returns the same tracker
		/// on every later read; the adds and removes it records in AddedList and RemovedList are
		/// what UpdateFK writes out.
		/// </summary>
		public ICollection<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositions
        {
            get
			{
				if(ArchivedDeviceTaskMethodicPositionsList == null)
				{
					ArchivedDeviceTaskMethodicPositionsList = new ChangesCollection<ArchivedDeviceTaskMethodicPosition>( Entity.ArchivedDeviceTaskMethodicPositions );
				}
				return ArchivedDeviceTaskMethodicPositionsList;
			}
        }	
		
		ChangesCollection<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValuesList;
		
		public ICollection<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValues
        {
            get
			{
				if(ArchivedResultFunctionParameterValuesList == null)
				{
					ArchivedResultFunctionParameterValuesList = new ChangesCollection<ArchivedResultFunctionParameterValue>( Entity.ArchivedResultFunctionParameterValues );
				}
				return ArchivedResultFunctionParameterValuesList;
			}
        }	
		
		ChangesCollection<Channel> ChannelsList;
		
		public ICollection<Channel> Channels
        {
            get
			{
				if(ChannelsList == null)
				{
					ChannelsList = new ChangesCollection<Channel>( Entity.Channels );
				}
				return ChannelsList;
			}
        }	
		
		ChangesCollection<DeviceTaskMethodicPosition> DeviceTaskMethodicPositionsList;
		
		public ICollection<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions
        {
            get
			{
				if(DeviceTaskMethodicPositionsList == null)
				{
					DeviceTaskMethodicPositionsList = new ChangesCollection<DeviceTaskMethodicPosition>( Entity.DeviceTaskMethodicPositions );
				}
				return DeviceTaskMethodicPositionsList;
			}
        }	
		
		ChangesCollection<MatrixClauseColumn> MatrixClauseColumnsList;
		
		public ICollection<MatrixClauseColumn> MatrixClauseColumns
        {
            get
			{
				if(MatrixClauseColumnsList == null)
				{
					MatrixClauseColumnsList = new ChangesCollection<MatrixClauseColumn>( Entity.MatrixClauseColumns );
				}
				return MatrixClauseColumnsList;
			}
        }	
		
		/// <summary>
		/// Cached Methodic; once it is filled, the getter returns it without going back to the
		/// entity.
		/// </summary>
		Methodic methodicValue;
		
		/// <summary>
		/// The getter loads Entity.Methodic on first read unless IdMethodic is -1, the value the
		/// setter stores for no link. Example: after Methodic = null, IdMethodic is -1 and the
		/// getter returns null. Assigning a Methodic with Id 7 stores 7 in IdMethodic and caches
		/// the object; the entity gets the new id only on UpdateLite or Update.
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
		
		ChangesCollection<ResultFunctionParameterValue> ResultFunctionParameterValuesList;
		
		public ICollection<ResultFunctionParameterValue> ResultFunctionParameterValues
        {
            get
			{
				if(ResultFunctionParameterValuesList == null)
				{
					ResultFunctionParameterValuesList = new ChangesCollection<ResultFunctionParameterValue>( Entity.ResultFunctionParameterValues );
				}
				return ResultFunctionParameterValuesList;
			}
        }	
		
		/// <summary>
		/// For each collection that was read, deletes every item in RemovedList first, then points
		/// every item in AddedList at this entity through its ReactionMix reference and saves it.
		/// Example: removing one Channel and adding two gives one Delete and two Save calls.
		/// </summary>
		void UpdateFK()
		{
			if(ArchivedDeviceTaskMethodicPositionsList != null)
    		{
        		foreach (ArchivedDeviceTaskMethodicPosition item in ArchivedDeviceTaskMethodicPositionsList.RemovedList)
				{
					item.Delete();
				}
				foreach (ArchivedDeviceTaskMethodicPosition item in ArchivedDeviceTaskMethodicPositionsList.AddedList)
				{
					item.ReactionMix = Entity;
					item.Save();
				}
    		}
			if(ArchivedResultFunctionParameterValuesList != null)
    		{
        		foreach (ArchivedResultFunctionParameterValue item in ArchivedResultFunctionParameterValuesList.RemovedList)
				{
					item.Delete();
				}
				foreach (ArchivedResultFunctionParameterValue item in ArchivedResultFunctionParameterValuesList.AddedList)
				{
					item.ReactionMix = Entity;
					item.Save();
				}
    		}
			if(ChannelsList != null)
    		{
        		foreach (Channel item in ChannelsList.RemovedList)
				{
					item.Delete();
				}
				foreach (Channel item in ChannelsList.AddedList)
				{
					item.ReactionMix = Entity;
					item.Save();
				}
    		}
			if(DeviceTaskMethodicPositionsList != null)
    		{
        		foreach (DeviceTaskMethodicPosition item in DeviceTaskMethodicPositionsList.RemovedList)
				{
					item.Delete();
				}
				foreach (DeviceTaskMethodicPosition item in DeviceTaskMethodicPositionsList.AddedList)
				{
					item.ReactionMix = Entity;
					item.Save();
				}
    		}
			if(MatrixClauseColumnsList != null)
    		{
        		foreach (MatrixClauseColumn item in MatrixClauseColumnsList.RemovedList)
				{
					item.Delete();
				}
				foreach (MatrixClauseColumn item in MatrixClauseColumnsList.AddedList)
				{
					item.ReactionMix = Entity;
					item.Save();
				}
    		}
			if(ResultFunctionParameterValuesList != null)
    		{
        		foreach (ResultFunctionParameterValue item in ResultFunctionParameterValuesList.RemovedList)
				{
					item.Delete();
				}
				foreach (ResultFunctionParameterValue item in ResultFunctionParameterValuesList.AddedList)
				{
					item.ReactionMix = Entity;
					item.Save();
				}
    		}
		}
		
		/// <summary>
		/// The setter compares against this field, so reassigning the same Id raises no event.
		/// </summary>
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
		
		string nameValue;
		
		public string Name
        {
            get
			{
				return nameValue;
			}
            set
            {
				// String != compares contents, so assigning an equal string from another instance
				// raises no PropertyChanged, while null and empty count as different.
				if(nameValue != value )
            	{
					nameValue = value;
					OnPropertyChanged("Name");
				}
            }
        }
		
		string designationValue;
		
		public string Designation
        {
            get
			{
				return designationValue;
			}
            set
            {
				if(designationValue != value )
            	{
					designationValue = value;
					OnPropertyChanged("Designation");
				}
            }
        }
		
		long idMethodicValue;
		
		/// <summary>
		/// Foreign key behind the Methodic property, which treats -1 as no linked record.
		/// </summary>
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
		
		DateTime createdOnValue;
		
		public DateTime CreatedOn
        {
            get
			{
				return createdOnValue;
			}
            set
            {
				// DateTime equality compares ticks and ignores Kind, so a value that differs only
				// in Kind is neither stored nor reported.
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
				if(modifiedByValue != value )
            	{
					modifiedByValue = value;
					OnPropertyChanged("ModifiedBy");
				}
            }
        }
    }
}
