/*
 * Wraps a ConfigurableParameter record so that its columns can be edited as change-notifying
 * properties and written back later. Construction and Update both fill the fields from Entity
 * through the setters. Update copies them back, saves, reloads, and then writes the pending
 * changes in two related collections, threshold values first and serie values second. UpdateLite
 * stops after the copy-back. The Methodic link and both collections are fetched from Entity on
 * first access and cached.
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
#region ConfigurableParameterWS

public class ConfigurableParameterWS : INotifyPropertyChanged {
	#region Constructors

	/// <summary>
	/// Init dereferences Entity at once, so a null argument throws NullReferenceException.
	/// </summary>
	public ConfigurableParameterWS(ConfigurableParameter entity){
		Entity = entity;
		Init();
	}

	/// <summary>
	/// Goes through the setters, so after a save only the fields whose stored value changed raise
	/// PropertyChanged.
	/// </summary>
	private void Init(){
						Id = Entity.Id;
						Name = Entity.Name;
						Designation = Entity.Designation;
						Type = Entity.Type;
						IdMethodic = Entity.IdMethodic;
						IsSerieValue = Entity.IsSerieValue;
						Value = Entity.Value;
						CreatedOn = Entity.CreatedOn;
						ModifiedOn = Entity.ModifiedOn;
						CreatedBy = Entity.CreatedBy;
						ModifiedBy = Entity.ModifiedBy;
	}

	/// <summary>
	/// Save comes before Init so the reload reflects the saved record. UpdateFK comes after both,
	/// so new children point at the saved entity.
	/// </summary>
	public void Update(){
		Entity.Id = Id;
		Entity.Name = Name;
		Entity.Designation = Designation;
		Entity.Type = Type;
		Entity.IdMethodic = IdMethodic;
		Entity.IsSerieValue = IsSerieValue;
		Entity.Value = Value;
		Entity.CreatedOn = CreatedOn;
		Entity.ModifiedOn = ModifiedOn;
		Entity.CreatedBy = CreatedBy;
		Entity.ModifiedBy = ModifiedBy;
		Entity.Save();
		Init();
		UpdateFK();
	}

	/// <summary>
	/// Leaves Entity unsaved and ignores both child collections. The caller must save Entity if the
	/// edits are to persist.
	/// </summary>
	public void UpdateLite(){
		Entity.Id = Id;
		Entity.Name = Name;
		Entity.Designation = Designation;
		Entity.Type = Type;
		Entity.IdMethodic = IdMethodic;
		Entity.IsSerieValue = IsSerieValue;
		Entity.Value = Value;
		Entity.CreatedOn = CreatedOn;
		Entity.ModifiedOn = ModifiedOn;
		Entity.CreatedBy = CreatedBy;
		Entity.ModifiedBy = ModifiedBy;
	}

	public ConfigurableParameterWS() {
		Entity = new ConfigurableParameter();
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
	/// WebService не передаёт в клиентское приложение тип ConfigurableParameter, 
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
	/// Uses -1 in IdMethodic for no link. The first read loads Entity.Methodic and caches it unless
	/// the id is -1. Setting an object copies its Id, and setting null stores -1 and clears the
	/// cache. A later direct change to IdMethodic does not drop a cached object.
	/// </summary>
	public Methodic Methodic {
		get { 
			if(methodicValue == null && IdMethodic != -1) {
				methodicValue = Entity.Methodic;
			}
			return methodicValue; 
		}
		set {
			if (value == null)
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
	Methodic methodicValue;

	/// <summary>
	/// Wraps Entity.MatrixClauseColumnThreasholdValues the first time it is read, and later reads
	/// return the same wrapper.
	/// </summary>
	public ICollection<MatrixClauseColumnThreasholdValue> MatrixClauseColumnThreasholdValues {
		get { 
			if (MatrixClauseColumnThreasholdValuesList == null) {
				MatrixClauseColumnThreasholdValuesList = new ChangesCollection<MatrixClauseColumnThreasholdValue>(Entity.MatrixClauseColumnThreasholdValues);
			}
			return MatrixClauseColumnThreasholdValuesList; 
		}
       }

	ChangesCollection<MatrixClauseColumnThreasholdValue> MatrixClauseColumnThreasholdValuesList;

	/// <summary>
	/// Same lazy wrapping for Entity.SerieValues. Each collection is created independently, so
	/// reading one does not create the other.
	/// </summary>
	public ICollection<SerieValue> SerieValues {
		get { 
			if (SerieValuesList == null) {
				SerieValuesList = new ChangesCollection<SerieValue>(Entity.SerieValues);
			}
			return SerieValuesList; 
		}
       }

	ChangesCollection<SerieValue> SerieValuesList;

	/// <summary>
	/// A collection that was never read is still null and is skipped. For each collection, items in
	/// RemovedList are deleted before items in AddedList are linked and saved. Threshold values are
	/// linked through ConfigurableParameter, and serie values through ConfParam.
	/// </summary>
	void UpdateFK() {
		if(MatrixClauseColumnThreasholdValuesList != null) {
			foreach (MatrixClauseColumnThreasholdValue tmp in MatrixClauseColumnThreasholdValuesList.RemovedList) {
				tmp.Delete();
			}
			foreach (MatrixClauseColumnThreasholdValue tmp in MatrixClauseColumnThreasholdValuesList.AddedList) {
				tmp.ConfigurableParameter = Entity;
				tmp.Save();
			}
		}
		if(SerieValuesList != null) {
			foreach (SerieValue tmp in SerieValuesList.RemovedList) {
				tmp.Delete();
			}
			foreach (SerieValue tmp in SerieValuesList.AddedList) {
				tmp.ConfParam = Entity;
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

	public string Designation {
		get { return designationValue; }
		set {
			if (designationValue != value) {
				designationValue = value;
				OnPropertyChanged("Designation");
			}
		}
	}
	string designationValue;

	public int Type {
		get { return typeValue; }
		set {
			if (typeValue != value) {
				typeValue = value;
				OnPropertyChanged("Type");
			}
		}
	}
	int typeValue;

	public long IdMethodic {
		get { return idMethodicValue; }
		set {
			if (idMethodicValue != value) {
				idMethodicValue = value;
				OnPropertyChanged("IdMethodic");
			}
		}
	}
	long idMethodicValue;

	/// <summary>
	/// An int, not a bool, and the setter accepts any value without a range check.
	/// </summary>
	public int IsSerieValue {
		get { return isSerieValueValue; }
		set {
			if (isSerieValueValue != value) {
				isSerieValueValue = value;
				OnPropertyChanged("IsSerieValue");
			}
		}
	}
	int isSerieValueValue;

	/// <summary>
	/// A plain string. Comparison with != is by content, so assigning an equal string raises no
	/// event.
	/// </summary>
	public string Value {
		get { return valueValue; }
		set {
			if (valueValue != value) {
				valueValue = value;
				OnPropertyChanged("Value");
			}
		}
	}
	string valueValue;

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

	#endregion

	#region INotifyPropertyChanged members

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Handlers are called on the caller's thread, with the property name as the argument.
	/// </summary>
	protected virtual void OnPropertyChanged(string propertyName) {
		if(PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
	}

	#endregion

	/// <summary>
	/// Only the constructors set this, so every Update and UpdateLite writes to the same object.
	/// </summary>
	public ConfigurableParameter Entity { get; private set; }
}
#endregion
}
