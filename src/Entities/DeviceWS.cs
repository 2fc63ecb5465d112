/*
 * Wraps a Device record in the same way as the task wrapper. Init copies each column into
 * properties that raise change notifications, and UpdateLite writes them back into the record in
 * memory. Update writes them, saves, reloads, and then applies the queued changes to the archived
 * tasks, calibration methodics and tasks collections. The Model property loads the related
 * DeviceModel lazily from the record and keeps IdModel in step when it is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic;
using SubSonic.Schema;
using SubSonic.DataProviders;
namespace DataAccess.Entities {
    [Serializable]
	public  class DeviceWS : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each setter calls this only after its stored value changes; with no subscribers it does
        /// nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
{
    if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

}
        private Device _entity;
public Device Entity
{
    get {return _entity; }
    private set {_entity = value; }
}
/// <summary>
/// A null entity makes Init throw on its first read of Entity.
/// </summary>
public DeviceWS(Device entity)
{
    Entity = entity;
    Init();
}
/// <summary>
/// Copies the eight columns from Entity. Both constructors call it, and Update calls it again after
/// Save.
/// </summary>
private void Init()
{
    Id = Entity.Id;
    Name = Entity.Name;
    IdModel = Entity.IdModel;
    Status = Entity.Status;
    CreatedOn = Entity.CreatedOn;
    ModifiedOn = Entity.ModifiedOn;
    CreatedBy = Entity.CreatedBy;
    ModifiedBy = Entity.ModifiedBy;
}
/// <summary>
/// The order is: copy the fields in, Save, Init to pull back the values the record holds after
/// saving, then UpdateFK so that added children are linked to the stored device.
/// </summary>
public void Update()
{
    Entity.Id = Id;
    Entity.Name = Name;
    Entity.IdModel = IdModel;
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
/// Changes the record in memory only. Nothing is saved and the collections are not processed.
/// </summary>
public void UpdateLite()
{
    Entity.Id = Id;
    Entity.Name = Name;
    Entity.IdModel = IdModel;
    Entity.Status = Status;
    Entity.CreatedOn = CreatedOn;
    Entity.ModifiedOn = ModifiedOn;
    Entity.CreatedBy = CreatedBy;
    Entity.ModifiedBy = ModifiedBy;
}
public DeviceWS()
{
    Entity = new Device();
    Init();
}
public IList<IColumn> Columns {
    get
    {
        return Entity.Columns;
    }
}
public override string ToString()
{
    if(Entity != null)
    {
        return Entity.ToString();
    }
    return base.ToString();
}
/// <summary>
/// Stays null until ArchivedDeviceTasks is first read, and UpdateFK ignores collections that are
/// still null.
/// </summary>
ChangesCollection<ArchivedDeviceTask> ArchivedDeviceTasksList;
public ICollection<ArchivedDeviceTask> ArchivedDeviceTasks
{
    get
    {
        if(ArchivedDeviceTasksList == null)
        {
            ArchivedDeviceTasksList = new ChangesCollection<ArchivedDeviceTask>(Entity.ArchivedDeviceTasks);          
        }
        return ArchivedDeviceTasksList;
    }
}
ChangesCollection<CalibrationTaskMethodic> CalibrationTaskMethodicsList;
public ICollection<CalibrationTaskMethodic> CalibrationTaskMethodics
{
    get
    {
        if(CalibrationTaskMethodicsList == null)
        {
            CalibrationTaskMethodicsList = new ChangesCollection<CalibrationTaskMethodic>(Entity.CalibrationTaskMethodics);          
        }
        return CalibrationTaskMethodicsList;
    }
}
/// <summary>
/// Cached model. -1 in IdModel means no model and stops the getter from reading Entity.Model.
/// Assigning null writes -1 and assigning a model writes its Id; only IdModel raises
/// PropertyChanged.
/// </summary>
private DeviceModel modelValue;
public DeviceModel Model
{
    get
    {
        if(modelValue == null && IdModel != -1)
        {
            modelValue = Entity.Model;
        }

        return modelValue;
    }
    set
    {
        if(value == null)
        {
            IdModel = -1;
            modelValue = null;
        }
        else
        {
            IdModel = value.Id;
            modelValue = value;
        }
    }
}
ChangesCollection<DeviceTask> DeviceTasksList;
public ICollection<DeviceTask> DeviceTasks
{
    get
    {
        if(DeviceTasksList == null)
        {
            DeviceTasksList = new ChangesCollection<DeviceTask>(Entity.DeviceTasks);          
        }
        return DeviceTasksList;
    }
}
/// <summary>
/// For each opened collection, it deletes the removed items before saving the added ones, and sets
/// each added item's Device to Entity before saving it.
/// </summary>
private void UpdateFK()
{
    if(ArchivedDeviceTasksList != null)
    {
        foreach(var item in ArchivedDeviceTasksList.RemovedList)
        {
            item.Delete();
        }
        foreach(var item in ArchivedDeviceTasksList.AddedList)
        {
            item.Device = Entity;
            item.Save();
        }
    }
    if(CalibrationTaskMethodicsList != null)
    {
        foreach(var item in CalibrationTaskMethodicsList.RemovedList)
        {
            item.Delete();
        }
        foreach(var item in CalibrationTaskMethodicsList.AddedList)
        {
            item.Device = Entity;
            item.Save();
        }
    }
    if(DeviceTasksList != null)
    {
        foreach(var item in DeviceTasksList.RemovedList)
        {
            item.Delete();
        }
        foreach(var item in DeviceTasksList.AddedList)
        {
            item.Device = Entity;
            item.Save();
        }
    }
}
/// <summary>
/// Setters skip equal values, so no PropertyChanged is raised when Init or a caller assigns the
/// value already stored.
/// </summary>
private long idValue;
public long Id
{
    get { return idValue; }
    set
    {
        if(idValue == value)
            return;
        {
            idValue= value;
           OnPropertyChanged("Id");
        }
    }
}
private string nameValue;
public string Name
{
    get { return nameValue; }
    set
    {
        if(nameValue == value)
            return;
        {
            nameValue= value;
           OnPropertyChanged("Name");
        }
    }
}
/// <summary>
/// -1 marks no model; see Model.
/// </summary>
private long idModelValue;
public long IdModel
{
    get { return idModelValue; }
    set
    {
        if(idModelValue == value)
            return;
        {
            idModelValue= value;
           OnPropertyChanged("IdModel");
        }
    }
}
private int statusValue;
public int Status
{
    get { return statusValue; }
    set
    {
        if(statusValue == value)
            return;
        {
            statusValue= value;
           OnPropertyChanged("Status");
        }
    }
}
private System.DateTime createdOnValue;
public System.DateTime CreatedOn
{
    get { return createdOnValue; }
    set
    {
        if(createdOnValue == value)
            return;
        {
            createdOnValue= value;
           OnPropertyChanged("CreatedOn");
        }
    }
}
private System.DateTime modifiedOnValue;
public System.DateTime ModifiedOn
{
    get { return modifiedOnValue; }
    set
    {
        if(modifiedOnValue == value)
            return;
        {
            modifiedOnValue= value;
           OnPropertyChanged("ModifiedOn");
        }
    }
}
private string createdByValue;
public string CreatedBy
{
    get { return createdByValue; }
    set
    {
        if(createdByValue == value)
            return;
        {
            createdByValue= value;
           OnPropertyChanged("CreatedBy");
        }
    }
}
private string modifiedByValue;
public string ModifiedBy
{
    get { return modifiedByValue; }
    set
    {
        if(modifiedByValue == value)
            return;
        {
            modifiedByValue= value;
           OnPropertyChanged("ModifiedBy");
        }
    }
}

	}
}
