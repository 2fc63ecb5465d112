/*
 * Wraps a Sample entity in an editable copy of its column values that raises PropertyChanged, and
 * writes those values back on demand. The constructors bind the wrapper to one entity and call
 * Init to copy its columns into the properties. Callers edit the properties and then call Update,
 * which copies them back, calls Save on the entity, re-reads the columns and applies child-row
 * changes, or UpdateLite, which copies them back without saving. The three child collections and
 * two related objects are fetched from the entity on first access and cached, and Update processes
 * only the collections that were fetched.
 */
namespace DataAccess.Entities
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	using SubSonic;
	using SubSonic.Schema;
	
	public class SampleWS : INotifyPropertyChanged
	{
		#region Declarations

		/// <summary>
		/// Each child-row collection stays null until its property is first read, and UpdateFK
		/// skips a null one, so additions and removals are applied only through the instance the
		/// getter hands out.
		/// </summary>
		private ChangesCollection<DeviceTaskMethodicPosition> DeviceTaskMethodicPositionsList;
		private ChangesCollection<ResultFunctionParameterValue> ResultFunctionParameterValuesList;
		private ChangesCollection<SampleOrder> SampleOrdersList;
		/// <summary>
		/// Cached related objects, filled by the Biomaterial and Patient getters on first read or
		/// directly by their setters.
		/// </summary>
		private Biomaterial biomaterialValue;
		private Patient patientValue;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Checks for subscribers first, because invoking the event with none attached would throw
		/// NullReferenceException.
		/// </summary>
		protected virtual void OnPropertyChanged(String propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private long idValue;
		private string prefixValue;
		private string numberValue;
		private string suffixValue;
		private long idBiomaterialValue;
		private long? idPatientValue;
		private string senderInfoValue;
		private string senderOrganizationValue;
		private DateTime samplingDateValue;
		private DateTime createdOnValue;
		private DateTime modifiedOnValue;
		private string createdByValue;
		private string modifiedByValue;
		private string additionalInfoValue;

		/// <summary>
		/// Only the constructors assign the entity, so a wrapper stays tied to one Sample for its
		/// whole life.
		/// </summary>
		private Sample _Entity;

		public Sample Entity
		{
			get { return _Entity; }
			private set { _Entity = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Init reads every column from entity, so passing null throws NullReferenceException here.
		/// </summary>
		public SampleWS(Sample entity)
		{
			this.Entity = entity;
			Init();
		}

		/// <summary>
		/// Goes through the public setters, so each value that differs from the current field
		/// raises PropertyChanged. During construction no handler is attached yet.
		/// </summary>
		private void Init()
		{			
			this.Id = Entity.Id;
			this.Prefix = Entity.Prefix;
			this.Number = Entity.Number;
			this.Suffix = Entity.Suffix;
			this.IdBiomaterial = Entity.IdBiomaterial;
			this.IdPatient = Entity.IdPatient;
			this.SenderInfo = Entity.SenderInfo;
			this.SenderOrganization = Entity.SenderOrganization;
			this.SamplingDate = Entity.SamplingDate;
			this.CreatedOn = Entity.CreatedOn;
			this.ModifiedOn = Entity.ModifiedOn;
			this.CreatedBy = Entity.CreatedBy;
			this.ModifiedBy = Entity.ModifiedBy;
			this.AdditionalInfo = Entity.AdditionalInfo;
		}

		/// <summary>
		/// Order matters here. The entity must hold the edited values before Save, Init then pulls
		/// back whatever the entity holds after saving, and UpdateFK runs last so each added child
		/// row gets the saved entity as its Sample.
		/// </summary>
		public void Update()
		{			
			Entity.Id = this.Id;
			Entity.Prefix = this.Prefix;
			Entity.Number = this.Number;
			Entity.Suffix = this.Suffix;
			Entity.IdBiomaterial = this.IdBiomaterial;
			Entity.IdPatient = this.IdPatient;
			Entity.SenderInfo = this.SenderInfo;
			Entity.SenderOrganization = this.SenderOrganization;
			Entity.SamplingDate = this.SamplingDate;
			Entity.CreatedOn = this.CreatedOn;
			Entity.ModifiedOn = this.ModifiedOn;
			Entity.CreatedBy = this.CreatedBy;
			Entity.ModifiedBy = this.ModifiedBy;
			Entity.AdditionalInfo = this.AdditionalInfo;
			Entity.Save();
			Init();
			UpdateFK();
		}

		/// <summary>
		/// Copies the same columns as Update but stops there: there is no Save, no re-read into the
		/// wrapper and no child-row changes, so the entity is only staged.
		/// </summary>
		public void UpdateLite()
		{			
			Entity.Id = this.Id;
			Entity.Prefix = this.Prefix;
			Entity.Number = this.Number;
			Entity.Suffix = this.Suffix;
			Entity.IdBiomaterial = this.IdBiomaterial;
			Entity.IdPatient = this.IdPatient;
			Entity.SenderInfo = this.SenderInfo;
			Entity.SenderOrganization = this.SenderOrganization;
			Entity.SamplingDate = this.SamplingDate;
			Entity.CreatedOn = this.CreatedOn;
			Entity.ModifiedOn = this.ModifiedOn;
			Entity.CreatedBy = this.CreatedBy;
			Entity.ModifiedBy = this.ModifiedBy;
			Entity.AdditionalInfo = this.AdditionalInfo;
		}

		/// <summary>
		/// Binds to a new Sample and copies its initial column values.
		/// </summary>
		public SampleWS()
		{
			this.Entity = new Sample();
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
		/// Wraps the entity's collection on first read, and later reads return the same wrapper, so
		/// its recorded additions and removals build up until Update.
		/// </summary>
		public ICollection<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions
		{
			get
			{
				if (DeviceTaskMethodicPositionsList == null)
				{
					DeviceTaskMethodicPositionsList = new ChangesCollection<DeviceTaskMethodicPosition>(Entity.DeviceTaskMethodicPositions);
				}
				return DeviceTaskMethodicPositionsList;
			}
		}
		public ICollection<ResultFunctionParameterValue> ResultFunctionParameterValues
		{
			get
			{
				if (ResultFunctionParameterValuesList == null)
				{
					ResultFunctionParameterValuesList = new ChangesCollection<ResultFunctionParameterValue>(Entity.ResultFunctionParameterValues);
				}
				return ResultFunctionParameterValuesList;
			}
		}
		public ICollection<SampleOrder> SampleOrders
		{
			get
			{
				if (SampleOrdersList == null)
				{
					SampleOrdersList = new ChangesCollection<SampleOrder>(Entity.SampleOrders);
				}
				return SampleOrdersList;
			}
		}

		/// <summary>
		/// -1 marks that there is no biomaterial. The getter loads Entity.Biomaterial only when
		/// nothing is cached and the id is not -1, and assigning null sets the id to -1. For
		/// example, with IdBiomaterial 7 and an empty cache, the first read fetches from the entity
		/// and later reads return the cached object.
		/// </summary>
		public Biomaterial Biomaterial
		{
			get
			{
				if (biomaterialValue == null && IdBiomaterial != -1)
				{
					biomaterialValue = Entity.Biomaterial;
				}
				return biomaterialValue;
			}
			set
			{
				if (value == null)
				{
					IdBiomaterial = -1;
					biomaterialValue = null;
				}
				else
				{
					IdBiomaterial = value.Id;
					biomaterialValue = value;
				}
			}
		}
		/// <summary>
		/// Follows the same pattern as Biomaterial, but the key is nullable, so null rather than -1
		/// means there is no patient, both for skipping the load and when clearing.
		/// </summary>
		public Patient Patient
		{
			get
			{
				if (patientValue == null && IdPatient != null)
				{
					patientValue = Entity.Patient;
				}
				return patientValue;
			}
			set
			{
				if (value == null)
				{
					IdPatient = null;
					patientValue = null;
				}
				else
				{
					IdPatient = value.Id;
					patientValue = value;
				}
			}
		}
		
		/// <summary>
		/// For each collection that was fetched, deletes the removed rows before saving the added
		/// ones, and points each added row at this entity before its Save.
		/// </summary>
		private void UpdateFK()
		{
			if (DeviceTaskMethodicPositionsList != null)
			{
				foreach (DeviceTaskMethodicPosition element in DeviceTaskMethodicPositionsList.RemovedList)
				{
					element.Delete();
				}
				foreach (DeviceTaskMethodicPosition element in DeviceTaskMethodicPositionsList.AddedList)
				{
					element.Sample = Entity;
					element.Save();
				}
			}
			if (ResultFunctionParameterValuesList != null)
			{
				foreach (ResultFunctionParameterValue element in ResultFunctionParameterValuesList.RemovedList)
				{
					element.Delete();
				}
				foreach (ResultFunctionParameterValue element in ResultFunctionParameterValuesList.AddedList)
				{
					element.Sample = Entity;
					element.Save();
				}
			}
			if (SampleOrdersList != null)
			{
				foreach (SampleOrder element in SampleOrdersList.RemovedList)
				{
					element.Delete();
				}
				foreach (SampleOrder element in SampleOrdersList.AddedList)
				{
					element.Sample = Entity;
					element.Save();
				}
			}
		}
		
		#region Public Properties
		
		/// <summary>
		/// Each property setter raises PropertyChanged only when the new value differs. Strings
		/// compare by content, so assigning an equal string raises nothing.
		/// </summary>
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
		public string Prefix
		{
			get
			{
				return prefixValue;
			}
			set
			{
				if (prefixValue != value)
				{
					prefixValue = value;
					OnPropertyChanged("Prefix");
				}
			}
		}
		public string Number
		{
			get
			{
				return numberValue;
			}
			set
			{
				if (numberValue != value)
				{
					numberValue = value;
					OnPropertyChanged("Number");
				}
			}
		}
		public string Suffix
		{
			get
			{
				return suffixValue;
			}
			set
			{
				if (suffixValue != value)
				{
					suffixValue = value;
					OnPropertyChanged("Suffix");
				}
			}
		}
		public long IdBiomaterial
		{
			get
			{
				return idBiomaterialValue;
			}
			set
			{
				if (idBiomaterialValue != value)
				{
					idBiomaterialValue = value;
					OnPropertyChanged("IdBiomaterial");
				}
			}
		}
		/// <summary>
		/// This is a nullable comparison: null to null counts as equal and raises nothing, while
		/// null to a number is a change.
		/// </summary>
		public long? IdPatient
		{
			get
			{
				return idPatientValue;
			}
			set
			{
				if (idPatientValue != value)
				{
					idPatientValue = value;
					OnPropertyChanged("IdPatient");
				}
			}
		}
		public string SenderInfo
		{
			get
			{
				return senderInfoValue;
			}
			set
			{
				if (senderInfoValue != value)
				{
					senderInfoValue = value;
					OnPropertyChanged("SenderInfo");
				}
			}
		}
		public string SenderOrganization
		{
			get
			{
				return senderOrganizationValue;
			}
			set
			{
				if (senderOrganizationValue != value)
				{
					senderOrganizationValue = value;
					OnPropertyChanged("SenderOrganization");
				}
			}
		}
		public DateTime SamplingDate
		{
			get
			{
				return samplingDateValue;
			}
			set
			{
				if (samplingDateValue != value)
				{
					samplingDateValue = value;
					OnPropertyChanged("SamplingDate");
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
		public string AdditionalInfo
		{
			get
			{
				return additionalInfoValue;
			}
			set
			{
				if (additionalInfoValue != value)
				{
					additionalInfoValue = value;
					OnPropertyChanged("AdditionalInfo");
				}
			}
		}

		#endregion
	}
}
