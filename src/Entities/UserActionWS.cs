/*
 * Wraps a UserAction entity in a bindable copy: each column is mirrored in a field-backed property
 * that raises PropertyChanged only on a real change. Init pulls values from the entity into the
 * copy. UpdateLite pushes them back without saving. Update pushes them, calls Save on the entity
 * and reloads the copy from whatever the entity holds afterwards. The wrapper and the entity keep
 * separate values, so edits stay local until an update method runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using SubSonic;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Schema;

//жесткая привязка к схеме
namespace DataAccess.Entities{
public class UserActionWS : INotifyPropertyChanged {
			public event PropertyChangedEventHandler PropertyChanged;

		     protected virtual void OnPropertyChanged(string propertyName) {
		     	if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		     	}
			
			
		    public UserAction Entity { get; private set; }
            /// <summary>
            /// Keeps the passed entity itself as the backing record and loads its values; a null
            /// entity makes Init throw a NullReferenceException.
            /// </summary>
            public UserActionWS(UserAction entity)  {
				Entity = entity;
				Init();
			}
			
			/// <summary>
			/// Assigning through the properties rather than the fields means PropertyChanged fires
			/// for every column whose value differs from the current copy.
			/// </summary>
			private void Init() {
				Id = Entity.Id;
				Action = Entity.Action;
				ActionDescription = Entity.ActionDescription;
				EntitiesInfo = Entity.EntitiesInfo;
				CreatedOn = Entity.CreatedOn;
				CreatedBy = Entity.CreatedBy;
				}
			
			/// <summary>
			/// Order matters: values must reach the entity before Save writes them, and Init runs
			/// after Save so the copy reflects the entity's post-save state.
			/// </summary>
			public void Update() {
                Entity.Id = Id;
                Entity.Action = Action;
                Entity.ActionDescription = ActionDescription;
                Entity.EntitiesInfo = EntitiesInfo;
                Entity.CreatedOn = CreatedOn;
                Entity.CreatedBy = CreatedBy;
                Entity.Save();
                Init();
				UpdateFK();
			}
            
            /// <summary>
            /// Same transfer as Update but with no Save and no reload, so persisting the entity is
            /// left to the caller.
            /// </summary>
            public void UpdateLite() {
                Entity.Id = Id;
                Entity.Action = Action;
                Entity.ActionDescription = ActionDescription;
                Entity.EntitiesInfo = EntitiesInfo;
                Entity.CreatedOn = CreatedOn;
                Entity.CreatedBy = CreatedBy;
            }

			/// <summary>
			/// Starts from a new UserAction and loads its default values, so the copy begins in
			/// step with the entity.
			/// </summary>
			public UserActionWS() {
				Entity = new UserAction();
				Init();
			}

			/// <summary>
			/// Exposes the wrapped entity's column metadata directly rather than describing the
			/// wrapper.
			/// </summary>
			public IList<IColumn> Columns {
				get {
					return Entity.Columns;
				}
			}

			public override string ToString() {
				if(Entity != null) {
					return Entity.ToString();
				} else return base.ToString();
			}	
			
			private void UpdateFK() {
            }
			
		    long idValue;
		    public long Id {
			    get{ return idValue; }
                set {
                    // Skips both the store and the notification when the value is unchanged, e.g.
                    // setting Id to its current value raises nothing.
                    if (idValue == value) return;
                    idValue = value;
                    OnPropertyChanged("Id");
                }
		    }
		
		    int actionValue;
		    public int Action {
			    get{ return actionValue; }
                set {
                    if (actionValue == value) return;
                    actionValue = value;
                    OnPropertyChanged("Action");
                }
		    }
		
		    string actionDescriptionValue;
		    public string ActionDescription {
			    get{ return actionDescriptionValue; }
                set {
                    if (actionDescriptionValue == value) return;
                    actionDescriptionValue = value;
                    OnPropertyChanged("ActionDescription");
                }
		    }
		
		    string entitiesInfoValue;
		    public string EntitiesInfo {
			    get{ return entitiesInfoValue; }
                set {
                    if (entitiesInfoValue == value) return;
                    entitiesInfoValue = value;
                    OnPropertyChanged("EntitiesInfo");
                }
		    }
		
		    System.DateTime createdOnValue;
		    public System.DateTime CreatedOn {
			    get{ return createdOnValue; }
                set {
                    if (createdOnValue == value) return;
                    createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
		    }
		
		    string createdByValue;
		    public string CreatedBy {
			    get{ return createdByValue; }
                set {
                    if (createdByValue == value) return;
                    createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
		    }
		


    }
}
