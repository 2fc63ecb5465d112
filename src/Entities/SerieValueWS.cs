/*
 * Mirrors a SerieValue entity's columns into change-notifying properties and copies them back on
 * request. Init fills the properties from the entity, and Update copies them back, calls Save,
 * re-reads them and calls UpdateFK, which is empty because there are no child collections here.
 * UpdateLite only copies them back. ConfParam and Serie are fetched from the entity on first read
 * and cached, with -1 as the foreign key value meaning not set.
 */
namespace DataAccess.Entities
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	using SubSonic;
	using SubSonic.Schema;
	
	public class SerieValueWS : INotifyPropertyChanged
	{
		#region Declarations

		/// <summary>
		/// Caches for the related objects. Null means not fetched yet or cleared.
		/// </summary>
		private ConfigurableParameter confParamValue;
		private ReagentSerie serieValue;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(String propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private long idValue;
		private long idSerieValue;
		private long idConfParamValue;
		private string valueValue;
		private DateTime createdOnValue;
		private string createdByValue;
		private DateTime modifiedOnValue;
		private string modifiedByValue;

		private SerieValue _Entity;

		public SerieValue Entity
		{
			get { return _Entity; }
			private set { _Entity = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Init reads from entity at once, so a null argument fails here.
		/// </summary>
		public SerieValueWS(SerieValue entity)
		{
			this.Entity = entity;
			Init();
		}

		private void Init()
		{			
			this.Id = Entity.Id;
			this.IdSerie = Entity.IdSerie;
			this.IdConfParam = Entity.IdConfParam;
			this.Value = Entity.Value;
			this.CreatedOn = Entity.CreatedOn;
			this.CreatedBy = Entity.CreatedBy;
			this.ModifiedOn = Entity.ModifiedOn;
			this.ModifiedBy = Entity.ModifiedBy;
		}

		/// <summary>
		/// The values go into the entity before Save, and Init afterwards brings back whatever the
		/// entity then holds, raising PropertyChanged for each column that differs.
		/// </summary>
		public void Update()
		{			
			Entity.Id = this.Id;
			Entity.IdSerie = this.IdSerie;
			Entity.IdConfParam = this.IdConfParam;
			Entity.Value = this.Value;
			Entity.CreatedOn = this.CreatedOn;
			Entity.CreatedBy = this.CreatedBy;
			Entity.ModifiedOn = this.ModifiedOn;
			Entity.ModifiedBy = this.ModifiedBy;
			Entity.Save();
			Init();
			UpdateFK();
		}

		/// <summary>
		/// Staging only: the entity receives the edited values, but nothing is saved or re-read.
		/// </summary>
		public void UpdateLite()
		{			
			Entity.Id = this.Id;
			Entity.IdSerie = this.IdSerie;
			Entity.IdConfParam = this.IdConfParam;
			Entity.Value = this.Value;
			Entity.CreatedOn = this.CreatedOn;
			Entity.CreatedBy = this.CreatedBy;
			Entity.ModifiedOn = this.ModifiedOn;
			Entity.ModifiedBy = this.ModifiedBy;
		}

		public SerieValueWS()
		{
			this.Entity = new SerieValue();
			Init();
		}

		#endregion
		public IList<IColumn> Columns
		{
			get
			{
				return Entity.Columns;
			}
		}

		public override string ToString()
		{
			if (Entity != null)
			{
				return Entity.ToString();
			}
			else
				return base.ToString();
		}

		/// <summary>
		/// Loads Entity.ConfParam only if nothing is cached and IdConfParam is not -1. Assigning
		/// null stores -1, while a non-null value stores its Id and caches the object. Update then
		/// writes that id to the entity.
		/// </summary>
		public ConfigurableParameter ConfParam
		{
			get
			{
				if (confParamValue == null && IdConfParam != -1)
				{
					confParamValue = Entity.ConfParam;
				}
				return confParamValue;
			}
			set
			{
				if (value == null)
				{
					IdConfParam = -1;
					confParamValue = null;
				}
				else
				{
					IdConfParam = value.Id;
					confParamValue = value;
				}
			}
		}
		/// <summary>
		/// Uses the same scheme as ConfParam, for the series foreign key.
		/// </summary>
		public ReagentSerie Serie
		{
			get
			{
				if (serieValue == null && IdSerie != -1)
				{
					serieValue = Entity.Serie;
				}
				return serieValue;
			}
			set
			{
				if (value == null)
				{
					IdSerie = -1;
					serieValue = null;
				}
				else
				{
					IdSerie = value.Id;
					serieValue = value;
				}
			}
		}
		
		/// <summary>
		/// Update calls this after Save, and there are no child collections to reconcile.
		/// </summary>
		private void UpdateFK()
		{
		}
		
		#region Public Properties
		
		public long Id
		{
			get
			{
				return idValue;
			}
			set
			{
				if (idValue != value)
				{
					idValue = value;
					OnPropertyChanged("Id");
				}
			}
		}
		public long IdSerie
		{
			get
			{
				return idSerieValue;
			}
			set
			{
				if (idSerieValue != value)
				{
					idSerieValue = value;
					OnPropertyChanged("IdSerie");
				}
			}
		}
		public long IdConfParam
		{
			get
			{
				return idConfParamValue;
			}
			set
			{
				if (idConfParamValue != value)
				{
					idConfParamValue = value;
					OnPropertyChanged("IdConfParam");
				}
			}
		}
		/// <summary>
		/// The string setter compares by content, so assigning the same text again raises no event.
		/// </summary>
		public string Value
		{
			get
			{
				return valueValue;
			}
			set
			{
				if (valueValue != value)
				{
					valueValue = value;
					OnPropertyChanged("Value");
				}
			}
		}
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

		#endregion
	}
}
