/*
 * Wraps a DBVersion row in editable fields that mirror its columns. A constructor or Update fills
 * them from Entity. Update copies them back, saves Entity, and reloads the fields from it.
 * UpdateLite only copies them back. Setters raise PropertyChanged only when the value actually
 * changes.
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
#region DBVersionWS

public class DBVersionWS  {
	#region Constructors

	/// <summary>
	/// A null argument throws NullReferenceException inside Init.
	/// </summary>
	public DBVersionWS(DBVersion entity){
		Entity = entity;
		Init();
	}

	/// <summary>
	/// Filling through the setters means a reload after Save notifies only the fields that differ.
	/// </summary>
	private void Init(){
						Version = Entity.Version;
						Comments = Entity.Comments;
						Id = Entity.Id;
						UpdateType = Entity.UpdateType;
	}

	/// <summary>
	/// Entity must hold the edited values before Save writes them, and Init runs afterwards so the
	/// wrapper matches the saved row.
	/// </summary>
	public void Update(){
		Entity.Version = Version;
		Entity.Comments = Comments;
		Entity.Id = Id;
		Entity.UpdateType = UpdateType;
		Entity.Save();
		Init();
		UpdateFK();
	}

	/// <summary>
	/// Writes into Entity without saving, so nothing reaches the database until the caller saves
	/// Entity.
	/// </summary>
	public void UpdateLite(){
		Entity.Version = Version;
		Entity.Comments = Comments;
		Entity.Id = Id;
		Entity.UpdateType = UpdateType;
	}

	public DBVersionWS() {
		Entity = new DBVersion();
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
	/// WebService не передаёт в клиентское приложение тип DBVersion, 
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
	/// DBVersion has no child collections here, so Update ends after the save and the reload.
	/// </summary>
	void UpdateFK() {
		}

	public string Version {
		get { return versionValue; }
		set {
			if (versionValue != value) {
				versionValue = value;
				OnPropertyChanged("Version");
			}
		}
	}
	string versionValue;

	public string Comments {
		get { return commentsValue; }
		set {
			if (commentsValue != value) {
				commentsValue = value;
				OnPropertyChanged("Comments");
			}
		}
	}
	string commentsValue;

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

	public int UpdateType {
		get { return updateTypeValue; }
		set {
			if (updateTypeValue != value) {
				updateTypeValue = value;
				OnPropertyChanged("UpdateType");
			}
		}
	}
	int updateTypeValue;

	#endregion

	#region INotifyPropertyChanged members

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Only raises the event when a handler is attached.
	/// </summary>
	protected virtual void OnPropertyChanged(string propertyName) {
		if(PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
	}

	#endregion

	/// <summary>
	/// Private setter: only the two constructors assign the entity.
	/// </summary>
	public DBVersion Entity { get; private set; }
}
#endregion
}
