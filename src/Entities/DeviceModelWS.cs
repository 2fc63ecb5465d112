/*
 * Wraps a DeviceModel record with change-notifying copies of its columns and four lazily created
 * child collections. A constructor fills the fields from Entity. Update copies them back, saves,
 * reloads, and then writes pending child changes. UpdateLite only copies them back. A child
 * collection is created from Entity only when its property is first read, and Update writes
 * changes only for collections that were created.
 */
using System;
using System.Collections.Generic;
using SubSonic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections;
using DataAccess;
using DataAccess.Entities;
namespace DataAccess.Entities{
#region DeviceModelWS

public class DeviceModelWS  {
	#region Constructors

	/// <summary>
	/// Init reads Entity right away, so passing null throws NullReferenceException.
	/// </summary>
	public DeviceModelWS(DeviceModel entity){
		Entity = entity;
		Init();
	}

	/// <summary>
	/// Setters compare before storing, so a reload after Save raises events only for fields whose
	/// values changed.
	/// </summary>
	private void Init(){
						Id = Entity.Id;
						DLLPath = Entity.DLLPath;
						CreatedOn = Entity.CreatedOn;
						ModifiedOn = Entity.ModifiedOn;
						CreatedBy = Entity.CreatedBy;
						ModifiedBy = Entity.ModifiedBy;
						Name = Entity.Name;
	}

	/// <summary>
	/// Save precedes Init so that the reload shows the saved state. UpdateFK follows both so that
	/// new child rows are linked to the saved model.
	/// </summary>
	public void Update(){
		Entity.Id = Id;
		Entity.DLLPath = DLLPath;
		Entity.CreatedOn = CreatedOn;
		Entity.ModifiedOn = ModifiedOn;
		Entity.CreatedBy = CreatedBy;
		Entity.ModifiedBy = ModifiedBy;
		Entity.Name = Name;
		Entity.Save();
		Init();
		UpdateFK();
	}

	/// <summary>
	/// No save and no child processing. Additions and removals made through the collections are not
	/// written until Update runs.
	/// </summary>
	public void UpdateLite(){
		Entity.Id = Id;
		Entity.DLLPath = DLLPath;
		Entity.CreatedOn = CreatedOn;
		Entity.ModifiedOn = ModifiedOn;
		Entity.CreatedBy = CreatedBy;
		Entity.ModifiedBy = ModifiedBy;
		Entity.Name = Name;
	}

	/// <summary>
	/// Starts from a new DeviceModel, so the fields take that object's defaults.
	/// </summary>
	public DeviceModelWS() {
		Entity = new DeviceModel();
		Init();
	}
	#endregion

	#region Public Properties
	public IList<SubSonic.Schema.IColumn> Columns { 
		get { 
		    return Entity.Columns; 
		}
	}

	/// <summary>
	/// WebService не передаёт в клиентское приложение тип DeviceModel, 
	/// поэтому переопределили метод ToString(). Это необходимо в случае, если
	/// значение колонки будет requeired = true.
	/// </summary>
	/// <returns></returns>
	public override string ToString(){
		if(Entity != null) {
			return Entity.ToString();
		}

		return base.ToString();
	}

	/// <summary>
	/// Built over Entity.ArchivedDeviceTasks on first read and cached for later reads.
	/// </summary>
	public ICollection<ArchivedDeviceTask> ArchivedDeviceTasks {
		get { 
			if (ArchivedDeviceTasksList == null) {
				ArchivedDeviceTasksList = new ChangesCollection<ArchivedDeviceTask>(Entity.ArchivedDeviceTasks);
			}
			return ArchivedDeviceTasksList; 
		}
       }

	ChangesCollection<ArchivedDeviceTask> ArchivedDeviceTasksList;

	/// <summary>
	/// The same lazy wrapping over Entity.Devices. UpdateFK links added devices through Model
	/// rather than DeviceModel.
	/// </summary>
	public ICollection<Device> Devices {
		get { 
			if (DevicesList == null) {
				DevicesList = new ChangesCollection<Device>(Entity.Devices);
			}
			return DevicesList; 
		}
       }

	ChangesCollection<Device> DevicesList;

	public ICollection<DeviceTask> DeviceTasks {
		get { 
			if (DeviceTasksList == null) {
				DeviceTasksList = new ChangesCollection<DeviceTask>(Entity.DeviceTasks);
			}
			return DeviceTasksList; 
		}
       }

	ChangesCollection<DeviceTask> DeviceTasksList;

	public ICollection<Methodic> Methodics {
		get { 
			if (MethodicsList == null) {
				MethodicsList = new ChangesCollection<Methodic>(Entity.Methodics);
			}
			return MethodicsList; 
		}
       }

	ChangesCollection<Methodic> MethodicsList;

	/// <summary>
	/// Goes through the collections in a fixed order: archived tasks, devices, tasks, then
	/// methodics. In each one it deletes the RemovedList items before linking and saving the
	/// AddedList items. A collection that was never read is null and skipped. For example, if only
	/// Devices was read, only device rows are deleted or saved.
	/// </summary>
	void UpdateFK() {
		if(ArchivedDeviceTasksList != null) {
			foreach (ArchivedDeviceTask tmp in ArchivedDeviceTasksList.RemovedList) {
				tmp.Delete();
			}
			foreach (ArchivedDeviceTask tmp in ArchivedDeviceTasksList.AddedList) {
				tmp.DeviceModel = Entity;
				tmp.Save();
			}
		}
		if(DevicesList != null) {
			foreach (Device tmp in DevicesList.RemovedList) {
				tmp.Delete();
			}
			foreach (Device tmp in DevicesList.AddedList) {
				tmp.Model = Entity;
				tmp.Save();
			}
		}
		if(DeviceTasksList != null) {
			foreach (DeviceTask tmp in DeviceTasksList.RemovedList) {
				tmp.Delete();
			}
			foreach (DeviceTask tmp in DeviceTasksList.AddedList) {
				tmp.DeviceModel = Entity;
				tmp.Save();
			}
		}
		if(MethodicsList != null) {
			foreach (Methodic tmp in MethodicsList.RemovedList) {
				tmp.Delete();
			}
			foreach (Methodic tmp in MethodicsList.AddedList) {
				tmp.DeviceModel = Entity;
				tmp.Save();
			}
		}
				}

	public long Id {
		get { return idValue; }
		set {
			if (idValue != value) {
				idValue = value;
				OnPropertyChanged("Id");
			}
		}
	}
	long idValue;

	/// <summary>
	/// A plain string, compared by content. Assigning an equal path raises no event.
	/// </summary>
	public string DLLPath {
		get { return dLLPathValue; }
		set {
			if (dLLPathValue != value) {
				dLLPathValue = value;
				OnPropertyChanged("DLLPath");
			}
		}
	}
	string dLLPathValue;

	public DateTime CreatedOn {
		get { return createdOnValue; }
		set {
			if (createdOnValue != value) {
				createdOnValue = value;
				OnPropertyChanged("CreatedOn");
			}
		}
	}
	DateTime createdOnValue;

	public DateTime ModifiedOn {
		get { return modifiedOnValue; }
		set {
			if (modifiedOnValue != value) {
				modifiedOnValue = value;
				OnPropertyChanged("ModifiedOn");
			}
		}
	}
	DateTime modifiedOnValue;

	public string CreatedBy {
		get { return createdByValue; }
		set {
			if (createdByValue != value) {
				createdByValue = value;
				OnPropertyChanged("CreatedBy");
			}
		}
	}
	string createdByValue;

	public string ModifiedBy {
		get { return modifiedByValue; }
		set {
			if (modifiedByValue != value) {
				modifiedByValue = value;
				OnPropertyChanged("ModifiedBy");
			}
		}
	}
	string modifiedByValue;

	public string Name {
		get { return nameValue; }
		set {
			if (nameValue != value) {
				nameValue = value;
				OnPropertyChanged("Name");
			}
		}
	}
	string nameValue;

	#endregion

	#region INotifyPropertyChanged members

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Does nothing when no handler is attached.
	/// </summary>
	protected virtual void OnPropertyChanged(string propertyName) {
		if(PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
	}

	#endregion

	/// <summary>
	/// Assigned only in the constructors, so Update always writes to the object the wrapper was
	/// built with.
	/// </summary>
	public DeviceModel Entity { get; private set; }
}
#endregion
}
