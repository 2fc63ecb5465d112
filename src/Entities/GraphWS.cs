/*
 * Wraps a Graph entity as a bindable object with change-notifying properties, following the same
 * cycle as the other wrappers. Init copies the entity fields in, and Update writes them back,
 * saves, reloads and then saves or deletes queued child components. UpdateLite writes the fields
 * back without saving. The owning Methodic is cached on read and tied to IdMethodic, where -1
 * means none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	public class GraphWS : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			   PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Käyttöliittymän oma Graph entiteetti
		/// </summary>
		public Graph Entity { get; private set; }

		public GraphWS(Graph entity)
		{
            Entity = entity;
			// Entity is set before Init because Init reads every field from it.
			Init();
		}

		private void Init()
		{
			Id = Entity.Id;
			Name = Entity.Name;
			IdMethodic = Entity.IdMethodic;
			Designation = Entity.Designation;
			CreatedOn = Entity.CreatedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedOn = Entity.ModifiedOn;
			ModifiedBy = Entity.ModifiedBy;
		}

		/// <summary>
		/// Päivittää muutokset tietokantaan
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.IdMethodic = IdMethodic;
			Entity.Designation = Designation;
			Entity.CreatedOn = CreatedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedOn = ModifiedOn;
			Entity.ModifiedBy = ModifiedBy;
			// Save runs before Init and UpdateFK, so the reloaded fields reflect the saved entity
			// and new components are attached to a graph that has been written.
			Entity.Save();
			Init();
			UpdateFK();
		}

		/// <summary>
		/// Lightweight versio, joka ei syötä tietokantaan muutoksia (käytetään batch inserteissä)
		/// </summary>
		public void UpdateLite()
		{
			// Writes the fields to the entity in memory only: no save, no reload, and the
			// GraphComponents change lists are left for a later Update.
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.IdMethodic = IdMethodic;
			Entity.Designation = Designation;
			Entity.CreatedOn = CreatedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedOn = ModifiedOn;
			Entity.ModifiedBy = ModifiedBy;
		}

		/// <summary>
		/// Uuden instanssin luonti
		/// </summary>
		public GraphWS()
		{
            // Starts from a new unsaved Graph, whose default field values Init copies into the
            // wrapper.
            Entity = new Graph();
			Init();
		}

		/// <summary>
		/// Hakee kyseisen entiteetin kentät
		/// </summary>
		public IList<IColumn> Columns 
		{ 
			get
            {
                return Entity.Columns;
            }
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			if (Entity != null)
			{
				return Entity.ToString();
			}
			return base.ToString();
		}

		public ICollection<GraphComponent> GraphComponents
		{
            get
            {
                if (GraphComponentsList == null)
                {
                    // Created on first access from Entity.GraphComponents and then reused, so
                    // UpdateFK only sees changes made through this one instance.
                    GraphComponentsList = new ChangesCollection<GraphComponent>(Entity.GraphComponents);
                }
                return GraphComponentsList;
            }
		}

        private ChangesCollection<GraphComponent> GraphComponentsList;

		Methodic methodicValue;
		/// <summary>
		/// Metodiikka, johon graafi kuuluu
		/// </summary>
		public Methodic Methodic
		{
			get
			{
				// Loads from Entity.Methodic whenever the cache is empty and IdMethodic is not -1;
				// after the setter stores null, IdMethodic is -1 and the getter keeps returning
				// null.
				if (methodicValue == null && IdMethodic != -1)
				{
					methodicValue = Entity.Methodic;
				}
                return methodicValue;
			}
			set
			{
				// Null maps to IdMethodic -1; otherwise the methodic's Id is copied, so a methodic
				// with Id 12 sets IdMethodic to 12. Update copies only IdMethodic to the entity,
				// not this object.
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

		/// <summary>
		/// Deletes components removed from GraphComponents, then points each added component at
		/// this graph and saves it; does nothing if the collection was never read.
		/// </summary>
		private void UpdateFK()
		{
            if (GraphComponentsList != null)
            {
                foreach (var obj in GraphComponentsList.RemovedList)
                {
				    obj.Delete();
                }
                foreach (var obj in GraphComponentsList.AddedList)
                {
				    obj.Graph = Entity;
                    obj.Save();
                }
            }
		}

		long idValue;
		/// <summary>
		/// Pääavain
		/// </summary>
		public long Id
		{
			get
			{
				return idValue;
			}
			set
			{
				// Setters raise PropertyChanged only when the value actually changes.
				if (idValue != value)
				{
					idValue = value;
					OnPropertyChanged("Id");
				}
			}
		}

		string nameValue;
		/// <summary>
		/// Graafin nimi
		/// </summary>
		public string Name
		{
			get
			{
				return nameValue;
			}
			set
			{
				if (nameValue != value)
				{
					nameValue = value;
					OnPropertyChanged("Name");
				}
			}
		}

		long idMethodicValue;
		/// <summary>
		/// Metodiikan pääavain
		/// </summary>
		public long IdMethodic
		{
			get
			{
				return idMethodicValue;
			}
			set
			{
				if (idMethodicValue != value)
				{
					idMethodicValue = value;
					OnPropertyChanged("IdMethodic");
				}
			}
		}

		string designationValue;
		/// <summary>
		/// Tunniste
		/// </summary>
		public string Designation
		{
			get
			{
				return designationValue;
			}
			set
			{
				if (designationValue != value)
				{
					designationValue = value;
					OnPropertyChanged("Designation");
				}
			}
		}

		DateTime createdOnValue;
		/// <summary>
		/// Luontipäivä
		/// </summary>
		public DateTime CreatedOn
		{
			get
			{
				return createdOnValue;
			}
			set
			{
				if (createdOnValue != value)
				{
					createdOnValue = value;
					OnPropertyChanged("CreatedOn");
				}
			}
		}

		string createdByValue;
		/// <summary>
		/// Luonut henkilö
		/// </summary>
		public string CreatedBy
		{
			get
			{
				return createdByValue;
			}
			set
			{
				if (createdByValue != value)
				{
					createdByValue = value;
					OnPropertyChanged("CreatedBy");
				}
			}
		}

		DateTime modifiedOnValue;
		/// <summary>
		/// Muokkauspäivä
		/// </summary>
		public DateTime ModifiedOn
		{
			get
			{
				return modifiedOnValue;
			}
			set
			{
				if (modifiedOnValue != value)
				{
					modifiedOnValue = value;
					OnPropertyChanged("ModifiedOn");
				}
			}
		}

		string modifiedByValue;
		/// <summary>
		/// Muokkaaja
		/// </summary>
		public string ModifiedBy
		{
			get
			{
				return modifiedByValue;
			}
			set
			{
				if (modifiedByValue != value)
				{
					modifiedByValue = value;
					OnPropertyChanged("ModifiedBy");
				}
			}
		}
	}
}
