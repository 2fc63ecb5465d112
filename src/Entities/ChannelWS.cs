/*
 * Wraps a Channel record in an object whose properties raise change notifications. A constructor
 * copies each column from Entity into local fields, and callers edit the fields. Update writes
 * them back, saves Entity, reloads the fields from it, and then writes pending MatrixClauseColumn
 * removals and additions. UpdateLite only copies the fields back and leaves saving to the caller.
 * ReactionMix and MatrixClauseColumns are read from Entity on first access and cached in fields.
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
#region ChannelWS

public class ChannelWS : INotifyPropertyChanged {
	#region Constructors

	/// <summary>
	/// Wraps an existing Channel. Init reads Entity straight away, so passing null throws
	/// NullReferenceException here.
	/// </summary>
	public ChannelWS(Channel entity){
		Entity = entity;
		Init();
	}

	/// <summary>
	/// Copies every column through the public setters, so a field raises PropertyChanged only if it
	/// differs from the current value. During construction no handler is attached yet, so no events
	/// fire.
	/// </summary>
	private void Init(){
						Id = Entity.Id;
						Name = Entity.Name;
						IdReactionMix = Entity.IdReactionMix;
						CalibrationPriority = Entity.CalibrationPriority;
						IsVKO = Entity.IsVKO;
						CreatedOn = Entity.CreatedOn;
						ModifiedOn = Entity.ModifiedOn;
						CreatedBy = Entity.CreatedBy;
						ModifiedBy = Entity.ModifiedBy;
						ChannelBinding1 = Entity.ChannelBinding1;
						ChannelBinding2 = Entity.ChannelBinding2;
						IdTestDetecting = Entity.IdTestDetecting;
	}

	/// <summary>
	/// The order matters. Fields reach Entity before Save so that the save writes the edits. Init
	/// then reloads the wrapper from the saved Entity. UpdateFK runs last, so added children are
	/// linked to the saved channel.
	/// </summary>
	public void Update(){
		Entity.Id = Id;
		Entity.Name = Name;
		Entity.IdReactionMix = IdReactionMix;
		Entity.CalibrationPriority = CalibrationPriority;
		Entity.IsVKO = IsVKO;
		Entity.CreatedOn = CreatedOn;
		Entity.ModifiedOn = ModifiedOn;
		Entity.CreatedBy = CreatedBy;
		Entity.ModifiedBy = ModifiedBy;
		Entity.ChannelBinding1 = ChannelBinding1;
		Entity.ChannelBinding2 = ChannelBinding2;
		Entity.IdTestDetecting = IdTestDetecting;
		Entity.Save();
		Init();
		UpdateFK();
	}

	/// <summary>
	/// Copies the fields back without Save, reload or child sync. The edits stay in Entity until
	/// something saves it, and changes made through MatrixClauseColumns are not written.
	/// </summary>
	public void UpdateLite(){
		Entity.Id = Id;
		Entity.Name = Name;
		Entity.IdReactionMix = IdReactionMix;
		Entity.CalibrationPriority = CalibrationPriority;
		Entity.IsVKO = IsVKO;
		Entity.CreatedOn = CreatedOn;
		Entity.ModifiedOn = ModifiedOn;
		Entity.CreatedBy = CreatedBy;
		Entity.ModifiedBy = ModifiedBy;
		Entity.ChannelBinding1 = ChannelBinding1;
		Entity.ChannelBinding2 = ChannelBinding2;
		Entity.IdTestDetecting = IdTestDetecting;
	}

	/// <summary>
	/// Wraps a new Channel, so the fields start from that object's defaults.
	/// </summary>
	public ChannelWS() {
		Entity = new Channel();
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
	/// WebService не передаёт в клиентское приложение тип Channel, 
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
	/// -1 in IdReactionMix means no related record. The getter loads Entity.ReactionMix only while
	/// nothing is cached and the id is not -1. For example, setting null stores -1, and later reads
	/// return null without touching Entity. Assigning IdReactionMix directly leaves any cached
	/// object in place.
	/// </summary>
	public ReactionMix ReactionMix {
		get { 
			if(reactionMixValue == null && IdReactionMix != -1) {
				reactionMixValue = Entity.ReactionMix;
			}
			return reactionMixValue; 
		}
		set {
			if (value == null)
				{
				IdReactionMix = -1;
				reactionMixValue = null;
				}
			else
				{
				IdReactionMix = value.Id;
				reactionMixValue = value;
				}
		}
        }
	ReactionMix reactionMixValue;

	/// <summary>
	/// Built on first read as a ChangesCollection over Entity.MatrixClauseColumns and reused after
	/// that. While the field is still null, UpdateFK skips all child work.
	/// </summary>
	public ICollection<MatrixClauseColumn> MatrixClauseColumns {
		get { 
			if (MatrixClauseColumnsList == null) {
				MatrixClauseColumnsList = new ChangesCollection<MatrixClauseColumn>(Entity.MatrixClauseColumns);
			}
			return MatrixClauseColumnsList; 
		}
       }

	ChangesCollection<MatrixClauseColumn> MatrixClauseColumnsList;

	/// <summary>
	/// First deletes each item in RemovedList. Then it sets Channel on each item in AddedList to
	/// Entity and saves it.
	/// </summary>
	void UpdateFK() {
		if(MatrixClauseColumnsList != null) {
			foreach (MatrixClauseColumn tmp in MatrixClauseColumnsList.RemovedList) {
				tmp.Delete();
			}
			foreach (MatrixClauseColumn tmp in MatrixClauseColumnsList.AddedList) {
				tmp.Channel = Entity;
				tmp.Save();
			}
		}
		}

	/// <summary>
	/// This setter, like the ones below, stores and notifies only on a real change, so assigning
	/// the current value again raises nothing.
	/// </summary>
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

	public long IdReactionMix {
		get { return idReactionMixValue; }
		set {
			if (idReactionMixValue != value) {
				idReactionMixValue = value;
				OnPropertyChanged("IdReactionMix");
			}
		}
	}
	long idReactionMixValue;

	public int CalibrationPriority {
		get { return calibrationPriorityValue; }
		set {
			if (calibrationPriorityValue != value) {
				calibrationPriorityValue = value;
				OnPropertyChanged("CalibrationPriority");
			}
		}
	}
	int calibrationPriorityValue;

	public int IsVKO {
		get { return isVKOValue; }
		set {
			if (isVKOValue != value) {
				isVKOValue = value;
				OnPropertyChanged("IsVKO");
			}
		}
	}
	int isVKOValue;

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

	public string ChannelBinding1 {
		get { return channelBinding1Value; }
		set {
			if (channelBinding1Value != value) {
				channelBinding1Value = value;
				OnPropertyChanged("ChannelBinding1");
			}
		}
	}
	string channelBinding1Value;

	public string ChannelBinding2 {
		get { return channelBinding2Value; }
		set {
			if (channelBinding2Value != value) {
				channelBinding2Value = value;
				OnPropertyChanged("ChannelBinding2");
			}
		}
	}
	string channelBinding2Value;

	/// <summary>
	/// Nullable comparison: null against null counts as unchanged, and null against a number counts
	/// as a change.
	/// </summary>
	public long? IdTestDetecting {
		get { return idTestDetectingValue; }
		set {
			if (idTestDetectingValue != value) {
				idTestDetectingValue = value;
				OnPropertyChanged("IdTestDetecting");
			}
		}
	}
	long? idTestDetectingValue;

	#endregion

	#region INotifyPropertyChanged members

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Raises nothing when no handler is attached.
	/// </summary>
	protected virtual void OnPropertyChanged(string propertyName) {
		if(PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
	}

	#endregion

	/// <summary>
	/// Only the constructors set this, so the wrapper stays bound to one entity object.
	/// </summary>
	public Channel Entity { get; private set; }
}
#endregion
}
