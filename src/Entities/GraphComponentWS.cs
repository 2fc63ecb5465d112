/*
 * Wraps a GraphComponent entity in a bindable object whose properties raise PropertyChanged, so a
 * UI edits the wrapper instead of the entity. Construction copies every entity field into private
 * backing fields through Init. Edits stay in the wrapper until Update copies them back, saves the
 * entity and reloads the fields. Update then deletes or saves the child values queued in the two
 * lazily built change collections. UpdateLite copies the fields back without saving anything. The
 * owning Graph is cached on first read and tied to IdGraph, where -1 means no graph.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	public class GraphComponentWS : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Each property setter calls this only after its stored value has really changed, so
		/// listeners get one notification per actual change and none when the same value is
		/// assigned again.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			   PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Käyttöliittymän oma GraphComponent entiteetti
		/// </summary>
		public GraphComponent Entity { get; private set; }

		public GraphComponentWS(GraphComponent entity)
		{
            Entity = entity;
			// Init reads from Entity, so Entity must be assigned first; a null entity makes Init
			// throw on its first field read.
			Init();
		}

		/// <summary>
		/// Copies entity fields in through the property setters, so each field that differs from
		/// the wrapper's current value raises PropertyChanged; used at construction and again after
		/// a save to resync.
		/// </summary>
		private void Init()
		{
			Id = Entity.Id;
			Name = Entity.Name;
			Designation = Entity.Designation;
			Color = Entity.Color;
			Type = Entity.Type;
			IdGraph = Entity.IdGraph;
			DashType = Entity.DashType;
			Thickness = Entity.Thickness;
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
			// Every wrapper field goes back onto the entity, including Id and the created and
			// modified stamps, so those must already hold the intended values.
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.Designation = Designation;
			Entity.Color = Color;
			Entity.Type = Type;
			Entity.IdGraph = IdGraph;
			Entity.DashType = DashType;
			Entity.Thickness = Thickness;
			Entity.CreatedOn = CreatedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedOn = ModifiedOn;
			Entity.ModifiedBy = ModifiedBy;
			Entity.Save();
			// Re-reading after Save brings any value the save changed on the entity back into the
			// wrapper and notifies listeners of it.
			Init();
			// Runs after Save so added child rows are linked to an entity that has already been
			// written.
			UpdateFK();
		}

		/// <summary>
		/// Lightweight versio, joka ei syötä tietokantaan muutoksia (käytetään batch inserteissä)
		/// </summary>
		public void UpdateLite()
		{
			// Same write-back as Update but without Save, Init or UpdateFK: the entity changes
			// only in memory, and pending child additions and removals stay in the change
			// collections.
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.Designation = Designation;
			Entity.Color = Color;
			Entity.Type = Type;
			Entity.IdGraph = IdGraph;
			Entity.DashType = DashType;
			Entity.Thickness = Thickness;
			Entity.CreatedOn = CreatedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedOn = ModifiedOn;
			Entity.ModifiedBy = ModifiedBy;
		}

		/// <summary>
		/// Uuden instanssin luonti
		/// </summary>
		public GraphComponentWS()
		{
            // A fresh GraphComponent is created so Init can copy its default field values; nothing
            // is stored until Update.
            Entity = new GraphComponent();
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

		public ICollection<ArchivedGraphComponentValue> ArchivedGraphComponentValues
		{
            get
            {
                // Built once, on first access, from the entity's current children and then kept;
                // Init does not rebuild it, so every later UpdateFK reads this same instance's
                // AddedList and RemovedList.
                if (ArchivedGraphComponentValuesList == null)
                {
                    ArchivedGraphComponentValuesList = new ChangesCollection<ArchivedGraphComponentValue>(Entity.ArchivedGraphComponentValues);
                }
                return ArchivedGraphComponentValuesList;
            }
		}

        private ChangesCollection<ArchivedGraphComponentValue> ArchivedGraphComponentValuesList;

		Graph graphValue;
		/// <summary>
		/// Graafi, johon komponentti kuuluu
		/// </summary>
		public Graph Graph
		{
			get
			{
				// The cache is filled from Entity.Graph on first read and again whenever it is
				// null while IdGraph is set.
				if (graphValue == null && IdGraph != -1)
				{
					graphValue = Entity.Graph;
				}
                return graphValue;
			}
			set
			{
				// Null is stored as IdGraph -1, which the getter treats as no graph. A non-null
				// graph copies its Id: a graph with Id 7 sets IdGraph to 7 and raises IdGraph only
				// if it was not already 7.
				if (value == null)
				{
					IdGraph = -1;
					graphValue = null;
				}
				else
				{
					IdGraph = value.Id;
					graphValue = value;
				}
			}
		}

		public ICollection<GraphComponentValue> GraphComponentValues
		{
            get
            {
                if (GraphComponentValuesList == null)
                {
                    GraphComponentValuesList = new ChangesCollection<GraphComponentValue>(Entity.GraphComponentValues);
                }
                return GraphComponentValuesList;
            }
		}

        private ChangesCollection<GraphComponentValue> GraphComponentValuesList;

		/// <summary>
		/// Only collections that were read are non-null and handled. For each, removed items are
		/// deleted first; added items then get this entity as parent and are saved.
		/// </summary>
		private void UpdateFK()
		{
            if (ArchivedGraphComponentValuesList != null)
            {
                foreach (var obj in ArchivedGraphComponentValuesList.RemovedList)
                {
				    obj.Delete();
                }
                foreach (var obj in ArchivedGraphComponentValuesList.AddedList)
                {
				    obj.GraphComponent = Entity;
                    obj.Save();
                }
            }
            if (GraphComponentValuesList != null)
            {
                foreach (var obj in GraphComponentValuesList.RemovedList)
                {
				    obj.Delete();
                }
                foreach (var obj in GraphComponentValuesList.AddedList)
                {
				    obj.GraphComponent = Entity;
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
				// Assigning the current value changes nothing and raises no event.
				if (idValue != value)
				{
					idValue = value;
					OnPropertyChanged("Id");
				}
			}
		}

		string nameValue;
		/// <summary>
		/// Käyrän nimi
		/// </summary>
		public string Name
		{
			get
			{
				return nameValue;
			}
			set
			{
				// For strings the != comparison is by content, so assigning an equal but separate
				// string raises nothing.
				if (nameValue != value)
				{
					nameValue = value;
					OnPropertyChanged("Name");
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

		string colorValue;
		/// <summary>
		/// RGB-värikoodi
		/// </summary>
		public string Color
		{
			get
			{
				return colorValue;
			}
			set
			{
				if (colorValue != value)
				{
					colorValue = value;
					OnPropertyChanged("Color");
				}
			}
		}

		int typeValue;
		/// <summary>
		/// Piirtotyyppi. 0=lineaari, 1=diskreetti
		/// </summary>
		public int Type
		{
			get
			{
				return typeValue;
			}
			set
			{
				if (typeValue != value)
				{
					typeValue = value;
					OnPropertyChanged("Type");
				}
			}
		}

		long idGraphValue;
		/// <summary>
		/// Graafin pääavain
		/// </summary>
		public long IdGraph
		{
			get
			{
				return idGraphValue;
			}
			set
			{
				// Changing IdGraph directly leaves the cached Graph object as it is; the getter
				// only reloads when that cache is null.
				if (idGraphValue != value)
				{
					idGraphValue = value;
					OnPropertyChanged("IdGraph");
				}
			}
		}

		int dashTypeValue;
		/// <summary>
		/// 0=regular,1=solid,2=dot,3=dashdot,4=dashdashdot
		/// </summary>
		public int DashType
		{
			get
			{
				return dashTypeValue;
			}
			set
			{
				if (dashTypeValue != value)
				{
					dashTypeValue = value;
					OnPropertyChanged("DashType");
				}
			}
		}

		int thicknessValue;
		/// <summary>
		/// Viivan paksuus
		/// </summary>
		public int Thickness
		{
			get
			{
				return thicknessValue;
			}
			set
			{
				if (thicknessValue != value)
				{
					thicknessValue = value;
					OnPropertyChanged("Thickness");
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
