/*
 * Wraps a User entity in a bindable copy of its columns: name, login, password, rights, LisId and
 * the created/modified stamps. Each column sits in a field-backed property that raises
 * PropertyChanged only when its value actually changes. Init copies the entity into the wrapper.
 * UpdateLite copies the wrapper back into the entity without saving. Update copies back, calls
 * Save, then runs Init so the wrapper shows the entity's state after the save. Until one of the
 * update methods runs, edits live only in the wrapper.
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
public class UserWS : INotifyPropertyChanged {
			public event PropertyChangedEventHandler PropertyChanged;

		     protected virtual void OnPropertyChanged(string propertyName) {
		     	if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		     	}
			
			
		    public User Entity { get; private set; }
            /// <summary>
            /// Holds the given entity itself, not a copy, and loads its values immediately; passing
            /// null makes Init throw a NullReferenceException.
            /// </summary>
            public UserWS(User entity)  {
				Entity = entity;
				Init();
			}
			
			/// <summary>
			/// Setting through the properties means each column whose value differs from the
			/// wrapper's current one raises PropertyChanged, so a bound view refreshes after a
			/// reload.
			/// </summary>
			private void Init() {
				Id = Entity.Id;
				Name = Entity.Name;
				Login = Entity.Login;
				Password = Entity.Password;
				Rights = Entity.Rights;
				CreatedOn = Entity.CreatedOn;
				ModifiedOn = Entity.ModifiedOn;
				CreatedBy = Entity.CreatedBy;
				ModifiedBy = Entity.ModifiedBy;
				LisId = Entity.LisId;
				}
			
			/// <summary>
			/// Values are written into the entity before Save so the save stores the edits, and
			/// Init afterwards copies back whatever the entity holds once saved.
			/// </summary>
			public void Update() {
                Entity.Id = Id;
                Entity.Name = Name;
                Entity.Login = Login;
                Entity.Password = Password;
                Entity.Rights = Rights;
                Entity.CreatedOn = CreatedOn;
                Entity.ModifiedOn = ModifiedOn;
                Entity.CreatedBy = CreatedBy;
                Entity.ModifiedBy = ModifiedBy;
                Entity.LisId = LisId;
                // Save persists the entity; if it throws, Init and UpdateFK are skipped and the
                // wrapper keeps its edited values.
                Entity.Save();
                Init();
				UpdateFK();
			}
            
            /// <summary>
            /// Copies the same ten columns as Update but neither saves nor reloads, leaving
            /// persistence to the caller.
            /// </summary>
            public void UpdateLite() {
                Entity.Id = Id;
                Entity.Name = Name;
                Entity.Login = Login;
                Entity.Password = Password;
                Entity.Rights = Rights;
                Entity.CreatedOn = CreatedOn;
                Entity.ModifiedOn = ModifiedOn;
                Entity.CreatedBy = CreatedBy;
                Entity.ModifiedBy = ModifiedBy;
                Entity.LisId = LisId;
            }

			/// <summary>
			/// Starts from a new User and loads its default values so the wrapper and entity begin
			/// identical.
			/// </summary>
			public UserWS() {
				Entity = new User();
				Init();
			}

			/// <summary>
			/// Returns the wrapped entity's column metadata unchanged.
			/// </summary>
			public IList<IColumn> Columns {
				get {
					return Entity.Columns;
				}
			}

			/// <summary>
			/// Delegates to the entity's text when one is present, falling back to the default
			/// type-name text otherwise.
			/// </summary>
			public override string ToString() {
				if(Entity != null) {
					return Entity.ToString();
				} else return base.ToString();
			}	
			
			private void UpdateFK() {
            }
			
		    /// <summary>
		    /// Each backing field starts at its type default until Init copies the entity's value
		    /// in.
		    /// </summary>
		    long idValue;
		    public long Id {
			    get{ return idValue; }
                set {
                    // The guard avoids a redundant PropertyChanged when the same value is assigned
                    // again.
                    if (idValue == value) return;
                    idValue = value;
                    OnPropertyChanged("Id");
                }
		    }
		
		    string nameValue;
		    public string Name {
			    get{ return nameValue; }
                set {
                    if (nameValue == value) return;
                    nameValue = value;
                    OnPropertyChanged("Name");
                }
		    }
		
		    string loginValue;
		    public string Login {
			    get{ return loginValue; }
                set {
                    if (loginValue == value) return;
                    loginValue = value;
                    OnPropertyChanged("Login");
                }
		    }
		
		    /// <summary>
		    /// Password is mirrored like any other string column, copied both ways between the
		    /// wrapper and the entity as is.
		    /// </summary>
		    string passwordValue;
		    public string Password {
			    get{ return passwordValue; }
                set {
                    if (passwordValue == value) return;
                    passwordValue = value;
                    OnPropertyChanged("Password");
                }
		    }
		
		    /// <summary>
		    /// Rights is held as a plain int here, not as the UserRights enum.
		    /// </summary>
		    int rightsValue;
		    public int Rights {
			    get{ return rightsValue; }
                set {
                    if (rightsValue == value) return;
                    rightsValue = value;
                    OnPropertyChanged("Rights");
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
		
		    System.DateTime modifiedOnValue;
		    public System.DateTime ModifiedOn {
			    get{ return modifiedOnValue; }
                set {
                    if (modifiedOnValue == value) return;
                    modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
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
		
		    string modifiedByValue;
		    public string ModifiedBy {
			    get{ return modifiedByValue; }
                set {
                    if (modifiedByValue == value) return;
                    modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
                }
		    }
		
		    string lisIdValue;
		    public string LisId {
			    get{ return lisIdValue; }
                set {
                    if (lisIdValue == value) return;
                    lisIdValue = value;
                    OnPropertyChanged("LisId");
                }
		    }
		


    }
}
