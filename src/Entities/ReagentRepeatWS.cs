/*
 * Wraps a ReagentRepeat entity with a copy of its Id and IdReagent that raises PropertyChanged on
 * change, a cached Reagent reference, and lazily created change trackers over three child
 * collections. UpdateLite copies the two values back into the entity. Update also saves the
 * entity, reloads the wrapper through Init and then applies the recorded child adds and removes in
 * UpdateFK.
 */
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
    /// A class which represents the ReagentRepeat table in the TestQLDb Database.
    /// </summary>
	public class ReagentRepeatWS : System.ComponentModel.INotifyPropertyChanged
    {
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void OnPropertyChanged(string propertyName)
        {
            if(PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
		public ReagentRepeat Entity { get; private set; }
		public ReagentRepeatWS(ReagentRepeat entity) 
		{
			Entity = entity;
			Init();
		}
		
		void Init()
		{
			Id = Entity.Id;
			IdReagent = Entity.IdReagent;
		}
		
		/// <summary>
		/// Save runs before UpdateFK so the added children are linked to the entity after it is
		/// saved; Init in between re-reads Id and IdReagent from the entity.
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.IdReagent = IdReagent;
			Entity.Save();
			Init();
			UpdateFK();
		}
		
		/// <summary>
		/// Leaves the entity unsaved and pending child changes untouched.
		/// </summary>
		public void UpdateLite()
		{
			Entity.Id = Id;
			Entity.IdReagent = IdReagent;
		}
		
		public ReagentRepeatWS()
		{
			Entity = new ReagentRepeat();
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
		/// Null until DeviceTaskMethodicPositions is first read; UpdateFK ignores it while it is
		/// null.
		/// </summary>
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
		
		Reagent reagentValue;
		
		/// <summary>
		/// An IdReagent of -1 means no reagent: the getter then returns null without reading
		/// Entity.Reagent, and assigning null sets that -1. A non-null reagent stores its Id in
		/// IdReagent and is cached, so later reads return it even if IdReagent is changed directly
		/// afterwards.
		/// </summary>
		public Reagent Reagent
        {
            get
			{
				if(reagentValue == null && IdReagent != -1)
				{
					reagentValue = Entity.Reagent;
				}
				return reagentValue;
			}
            set
            {
				if(value == null)
				{
					IdReagent = -1;
					reagentValue = null;
				}
				else
				{
					IdReagent = value.Id; 
					reagentValue = value;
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
		
		ChangesCollection<RunResult> RunResultsList;
		
		public ICollection<RunResult> RunResults
        {
            get
			{
				if(RunResultsList == null)
				{
					RunResultsList = new ChangesCollection<RunResult>( Entity.RunResults );
				}
				return RunResultsList;
			}
        }	
		
		/// <summary>
		/// Removed items are deleted before added items are saved, and each added item is first
		/// pointed at this entity through its ReagentRepeat reference. Example: one removed
		/// RunResult and one added gives one Delete, then one Save.
		/// </summary>
		void UpdateFK()
		{
			if(DeviceTaskMethodicPositionsList != null)
    		{
        		foreach (DeviceTaskMethodicPosition item in DeviceTaskMethodicPositionsList.RemovedList)
				{
					item.Delete();
				}
				foreach (DeviceTaskMethodicPosition item in DeviceTaskMethodicPositionsList.AddedList)
				{
					item.ReagentRepeat = Entity;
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
					item.ReagentRepeat = Entity;
					item.Save();
				}
    		}
			if(RunResultsList != null)
    		{
        		foreach (RunResult item in RunResultsList.RemovedList)
				{
					item.Delete();
				}
				foreach (RunResult item in RunResultsList.AddedList)
				{
					item.ReagentRepeat = Entity;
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
		
		long idReagentValue;
		
		public long IdReagent
        {
            get
			{
				return idReagentValue;
			}
            set
            {
				// Only a differing id raises PropertyChanged, so Init after Save notifies
				// listeners only when the entity's value has moved.
				if(idReagentValue != value )
            	{
					idReagentValue = value;
					OnPropertyChanged("IdReagent");
				}
            }
        }
    }
}
