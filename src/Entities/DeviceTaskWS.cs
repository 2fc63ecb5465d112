/*
 * Wraps a DeviceTask record in a bindable object that keeps its own copy of each column and raises
 * PropertyChanged when one of those copies changes. The constructors pull the values from the
 * record through Init. Edits stay in the wrapper until UpdateLite writes them back into the
 * record, or Update writes them, saves the record, reloads the copies and then saves or deletes
 * the child rows queued in the three tracked collections. Related Compatibility, Device and
 * DeviceModel objects are read lazily from the record and cached, and assigning one rewrites the
 * matching Id field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic;
using SubSonic.Schema;
using SubSonic.DataProviders;
namespace DataAccess.Entities {
    [Serializable]
	public  class DeviceTaskWS : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event under the given name and does nothing when there are no subscribers.
        /// The property setters below call it only after the stored value has actually changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
{
    if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

}
        /// <summary>
        /// Set only by the constructors through the private setter, so Update and UpdateLite always
        /// write into the same record object.
        /// </summary>
        private DeviceTask _entity;
public DeviceTask Entity
{
    get {return _entity; }
    private set {_entity = value; }
}
/// <summary>
/// Wraps an existing record and copies its columns in. A null entity makes Init throw a
/// NullReferenceException on its first read.
/// </summary>
public DeviceTaskWS(DeviceTask entity)
{
    Entity = entity;
    Init();
}
/// <summary>
/// Copies each column from Entity into the wrapper. Each setter raises PropertyChanged only on a
/// real change, so after Save, listeners hear only about values that now differ from the wrapper's
/// copy. The cached related objects and tracked collections are left as they are.
/// </summary>
private void Init()
{
    Id = Entity.Id;
    IdDevice = Entity.IdDevice;
    Comment = Entity.Comment;
    RotorIndex = Entity.RotorIndex;
    Status = Entity.Status;
    IdCompatibility = Entity.IdCompatibility;
    LaunchDate = Entity.LaunchDate;
    CreatedOn = Entity.CreatedOn;
    ModifiedOn = Entity.ModifiedOn;
    CreatedBy = Entity.CreatedBy;
    ModifiedBy = Entity.ModifiedBy;
    IsArchived = Entity.IsArchived;
    Name = Entity.Name;
    AdditionalInfo = Entity.AdditionalInfo;
    IdDeviceModel = Entity.IdDeviceModel;
    Orientation = Entity.Orientation;
    Email = Entity.Email;
    ArchivePassword = Entity.ArchivePassword;
}
/// <summary>
/// Full save: it writes every field into Entity, saves it, copies Entity back through Init, and
/// then applies the queued child changes through UpdateFK. UpdateFK runs after Entity.Save, so
/// added children are attached to a record that has already been stored.
/// </summary>
public void Update()
{
    Entity.Id = Id;
    Entity.IdDevice = IdDevice;
    Entity.Comment = Comment;
    Entity.RotorIndex = RotorIndex;
    Entity.Status = Status;
    Entity.IdCompatibility = IdCompatibility;
    Entity.LaunchDate = LaunchDate;
    Entity.CreatedOn = CreatedOn;
    Entity.ModifiedOn = ModifiedOn;
    Entity.CreatedBy = CreatedBy;
    Entity.ModifiedBy = ModifiedBy;
    Entity.IsArchived = IsArchived;
    Entity.Name = Name;
    Entity.AdditionalInfo = AdditionalInfo;
    Entity.IdDeviceModel = IdDeviceModel;
    Entity.Orientation = Orientation;
    Entity.Email = Email;
    Entity.ArchivePassword = ArchivePassword;
    Entity.Save();
    Init();
    UpdateFK();
}
/// <summary>
/// Writes the same fields into Entity as Update but stops there. There is no Save, no Init and no
/// child processing, so the record changes only in memory.
/// </summary>
public void UpdateLite()
{
    Entity.Id = Id;
    Entity.IdDevice = IdDevice;
    Entity.Comment = Comment;
    Entity.RotorIndex = RotorIndex;
    Entity.Status = Status;
    Entity.IdCompatibility = IdCompatibility;
    Entity.LaunchDate = LaunchDate;
    Entity.CreatedOn = CreatedOn;
    Entity.ModifiedOn = ModifiedOn;
    Entity.CreatedBy = CreatedBy;
    Entity.ModifiedBy = ModifiedBy;
    Entity.IsArchived = IsArchived;
    Entity.Name = Name;
    Entity.AdditionalInfo = AdditionalInfo;
    Entity.IdDeviceModel = IdDeviceModel;
    Entity.Orientation = Orientation;
    Entity.Email = Email;
    Entity.ArchivePassword = ArchivePassword;
}
/// <summary>
/// Wraps a new DeviceTask. Init then reads whatever default values that new record holds.
/// </summary>
public DeviceTaskWS()
{
    Entity = new DeviceTask();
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
/// Created from the record's collection on the first access to DeviceTaskMethodics. While it stays
/// null, UpdateFK skips it, so an unopened collection causes no Delete or Save calls.
/// </summary>
ChangesCollection<DeviceTaskMethodic> DeviceTaskMethodicsList;
public ICollection<DeviceTaskMethodic> DeviceTaskMethodics
{
    get
    {
        if(DeviceTaskMethodicsList == null)
        {
            DeviceTaskMethodicsList = new ChangesCollection<DeviceTaskMethodic>(Entity.DeviceTaskMethodics);          
        }
        return DeviceTaskMethodicsList;
    }
}
/// <summary>
/// Cached related object. The getter fills it from Entity.Compatibility on first use unless
/// IdCompatibility is -1, which marks no link. Once it is filled, the getter returns it as it is,
/// even if IdCompatibility changes later.
/// </summary>
private MethodicCompatibility compatibilityValue;
public MethodicCompatibility Compatibility
{
    get
    {
        if(compatibilityValue == null && IdCompatibility != -1)
        {
            compatibilityValue = Entity.Compatibility;
        }

        return compatibilityValue;
    }
    // Assigning null stores -1 in IdCompatibility, and assigning an object whose Id is 7 stores 7.
    // Only IdCompatibility raises PropertyChanged; no event is raised under the name
    // Compatibility.
    set
    {
        if(value == null)
        {
            IdCompatibility = -1;
            compatibilityValue = null;
        }
        else
        {
            IdCompatibility = value.Id;
            compatibilityValue = value;
        }
    }
}
/// <summary>
/// Uses the same caching as Compatibility. IdDevice is nullable, so null rather than -1 marks a
/// missing device.
/// </summary>
private Device deviceValue;
public Device Device
{
    get
    {
        if(deviceValue == null && IdDevice != null)
        {
            deviceValue = Entity.Device;
        }

        return deviceValue;
    }
    set
    {
        if(value == null)
        {
            IdDevice = null;
            deviceValue = null;
        }
        else
        {
            IdDevice = value.Id;
            deviceValue = value;
        }
    }
}
/// <summary>
/// Uses the same pattern, with -1 in IdDeviceModel marking no model.
/// </summary>
private DeviceModel deviceModelValue;
public DeviceModel DeviceModel
{
    get
    {
        if(deviceModelValue == null && IdDeviceModel != -1)
        {
            deviceModelValue = Entity.DeviceModel;
        }

        return deviceModelValue;
    }
    set
    {
        if(value == null)
        {
            IdDeviceModel = -1;
            deviceModelValue = null;
        }
        else
        {
            IdDeviceModel = value.Id;
            deviceModelValue = value;
        }
    }
}
/// <summary>
/// Tracks edits to the run results. UpdateFK processes it in the same way as
/// DeviceTaskMethodicsList.
/// </summary>
ChangesCollection<RunResult> RunResultsList;
public ICollection<RunResult> RunResults
{
    get
    {
        if(RunResultsList == null)
        {
            RunResultsList = new ChangesCollection<RunResult>(Entity.RunResults);          
        }
        return RunResultsList;
    }
}
ChangesCollection<SampleResult> SampleResultsList;
public ICollection<SampleResult> SampleResults
{
    get
    {
        if(SampleResultsList == null)
        {
            SampleResultsList = new ChangesCollection<SampleResult>(Entity.SampleResults);          
        }
        return SampleResultsList;
    }
}
/// <summary>
/// Applies the queued edits of each collection that has been opened. Removed items are deleted
/// first; then each added item gets Task pointed at Entity and is saved. Only items in RemovedList
/// and AddedList are touched.
/// </summary>
private void UpdateFK()
{
    if(DeviceTaskMethodicsList != null)
    {
        foreach(var item in DeviceTaskMethodicsList.RemovedList)
        {
            item.Delete();
        }
        foreach(var item in DeviceTaskMethodicsList.AddedList)
        {
            item.Task = Entity;
            item.Save();
        }
    }
    if(RunResultsList != null)
    {
        foreach(var item in RunResultsList.RemovedList)
        {
            item.Delete();
        }
        foreach(var item in RunResultsList.AddedList)
        {
            item.Task = Entity;
            item.Save();
        }
    }
    if(SampleResultsList != null)
    {
        foreach(var item in SampleResultsList.RemovedList)
        {
            item.Delete();
        }
        foreach(var item in SampleResultsList.AddedList)
        {
            item.Task = Entity;
            item.Save();
        }
    }
}
/// <summary>
/// Each column property follows one pattern. The setter returns early when the new value equals the
/// stored one; otherwise it stores the value and raises PropertyChanged with the property's name.
/// Strings compare by content and nullable values treat null as equal to null, so assigning an
/// equal value raises no event.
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
/// <summary>
/// Nullable, so a task may have no device; the Device property treats null as no link.
/// </summary>
private System.Nullable<long> idDeviceValue;
public System.Nullable<long> IdDevice
{
    get { return idDeviceValue; }
    set
    {
        if(idDeviceValue == value)
            return;
        {
            idDeviceValue= value;
           OnPropertyChanged("IdDevice");
        }
    }
}
private string commentValue;
public string Comment
{
    get { return commentValue; }
    set
    {
        if(commentValue == value)
            return;
        {
            commentValue= value;
           OnPropertyChanged("Comment");
        }
    }
}
private int rotorIndexValue;
public int RotorIndex
{
    get { return rotorIndexValue; }
    set
    {
        if(rotorIndexValue == value)
            return;
        {
            rotorIndexValue= value;
           OnPropertyChanged("RotorIndex");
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
/// <summary>
/// -1 means there is no compatibility link; see Compatibility.
/// </summary>
private long idCompatibilityValue;
public long IdCompatibility
{
    get { return idCompatibilityValue; }
    set
    {
        if(idCompatibilityValue == value)
            return;
        {
            idCompatibilityValue= value;
           OnPropertyChanged("IdCompatibility");
        }
    }
}
private System.Nullable<System.DateTime> launchDateValue;
public System.Nullable<System.DateTime> LaunchDate
{
    get { return launchDateValue; }
    set
    {
        if(launchDateValue == value)
            return;
        {
            launchDateValue= value;
           OnPropertyChanged("LaunchDate");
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
private short isArchivedValue;
public short IsArchived
{
    get { return isArchivedValue; }
    set
    {
        if(isArchivedValue == value)
            return;
        {
            isArchivedValue= value;
           OnPropertyChanged("IsArchived");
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
private string additionalInfoValue;
public string AdditionalInfo
{
    get { return additionalInfoValue; }
    set
    {
        if(additionalInfoValue == value)
            return;
        {
            additionalInfoValue= value;
           OnPropertyChanged("AdditionalInfo");
        }
    }
}
/// <summary>
/// -1 means there is no device model; see DeviceModel.
/// </summary>
private long idDeviceModelValue;
public long IdDeviceModel
{
    get { return idDeviceModelValue; }
    set
    {
        if(idDeviceModelValue == value)
            return;
        {
            idDeviceModelValue= value;
           OnPropertyChanged("IdDeviceModel");
        }
    }
}
private int orientationValue;
public int Orientation
{
    get { return orientationValue; }
    set
    {
        if(orientationValue == value)
            return;
        {
            orientationValue= value;
           OnPropertyChanged("Orientation");
        }
    }
}
private string emailValue;
public string Email
{
    get { return emailValue; }
    set
    {
        if(emailValue == value)
            return;
        {
            emailValue= value;
           OnPropertyChanged("Email");
        }
    }
}
private string archivePasswordValue;
public string ArchivePassword
{
    get { return archivePasswordValue; }
    set
    {
        if(archivePasswordValue == value)
            return;
        {
            archivePasswordValue= value;
           OnPropertyChanged("ArchivePassword");
        }
    }
}

	}
}
