/*
 * Keeps an editable copy of a Patient record's fields that raises change notifications, and
 * follows the same flow as MethodicWS. Both constructors bind a Patient, and Init copies its
 * eleven columns through setters that notify only on change. Update writes the values back, saves
 * the entity, re-reads it and then applies the edits made through the opened sample collections;
 * UpdateLite only writes the values back. ArchivedSamples and Samples are wrapped on first read,
 * and UpdateFK skips any collection whose field is still null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    public class PatientWS : INotifyPropertyChanged
    {
        #region Notification
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Set once in a constructor; all reads and saves go through this Patient.
        /// </summary>
        public Patient Entity { get; private set; }

        /// <summary>
        /// The entity must not be null, because Init reads from it at once.
        /// </summary>
        public PatientWS(Patient entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Only the values that differ from what the wrapper already holds raise PropertyChanged,
        /// so calling Init again after Save notifies just the fields that Save changed.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            Info = Entity.Info;
            AdditionalInfo = Entity.AdditionalInfo;
            ExternalId = Entity.ExternalId;
            Sex = Entity.Sex;
            Birthday = Entity.Birthday;
            CreatedOn = Entity.CreatedOn;
            ModifiedOn = Entity.ModifiedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedBy = Entity.ModifiedBy;
            LisId = Entity.LisId;
        }

        /// <summary>
        /// Save runs before UpdateFK, so the patient is stored before added samples are pointed at
        /// it. If Save throws, neither the refresh nor the sample sync happens.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.Info = Info;
            Entity.AdditionalInfo = AdditionalInfo;
            Entity.ExternalId = ExternalId;
            Entity.Sex = Sex;
            Entity.Birthday = Birthday;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
            Entity.LisId = LisId;
            Entity.Save();
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Writes the values into Entity only. Nothing is saved, and the collection edits are not
        /// applied.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.Info = Info;
            Entity.AdditionalInfo = AdditionalInfo;
            Entity.ExternalId = ExternalId;
            Entity.Sex = Sex;
            Entity.Birthday = Birthday;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
            Entity.LisId = LisId;
        }

        /// <summary>
        /// Wraps a new Patient, so the properties start at that entity's initial values.
        /// </summary>
        public PatientWS()
        {
            Entity = new Patient();
            Init();
        }

        public IList<IColumn> Columns { get { return Entity.Columns; } }

        public override string ToString()
        {
            if (Entity != null)
            {
                return Entity.ToString();
            }
            return base.ToString();
        }

        #region Collections
        #region ArchivedSamples
        /// <summary>
        /// Stays null until ArchivedSamples is first read; while it is null, UpdateFK ignores it.
        /// </summary>
        private ChangesCollection<ArchivedSample> ArchivedSamplesList;
        /// <summary>
        /// Builds the wrapper once from Entity's collection and returns that same wrapper
        /// afterwards; UpdateFK reads its RemovedList and AddedList.
        /// </summary>
        public ICollection<ArchivedSample> ArchivedSamples
        {
            get
            {
                if (ArchivedSamplesList == null)
                {
                    ArchivedSamplesList = new ChangesCollection<ArchivedSample>(Entity.ArchivedSamples);
                }
                return ArchivedSamplesList;
            }
        }
        #endregion
        #region Samples
        private ChangesCollection<Sample> SamplesList;
        public ICollection<Sample> Samples
        {
            get
            {
                if (SamplesList == null)
                {
                    SamplesList = new ChangesCollection<Sample>(Entity.Samples);
                }
                return SamplesList;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// For each opened collection, deletes the removed items first, then sets Patient to Entity
        /// on each added item and saves it. ArchivedSamples is handled before Samples, and an
        /// exception stops the remaining steps.
        /// </summary>
        private void UpdateFK()
        {
            if (ArchivedSamplesList != null)
            {
                foreach (ArchivedSample removed in ArchivedSamplesList.RemovedList)
                    removed.Delete();
                foreach (ArchivedSample added in ArchivedSamplesList.AddedList)
                {
                    added.Patient = Entity;
                    added.Save();
                }
            }
            if (SamplesList != null)
            {
                foreach (Sample removed in SamplesList.RemovedList)
                    removed.Delete();
                foreach (Sample added in SamplesList.AddedList)
                {
                    added.Patient = Entity;
                    added.Save();
                }
            }
        }

        #region Public Properties
        private long idValue;
        public long Id
        {
            get { return idValue; }
            set
            {
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private string infoValue;
        public string Info
        {
            get { return infoValue; }
            set
            {
                if (infoValue != value)
                {
                    infoValue = value;
                    OnPropertyChanged("Info");
                }
            }
        }
        private string additionalInfoValue;
        public string AdditionalInfo
        {
            get { return additionalInfoValue; }
            set
            {
                if (additionalInfoValue != value)
                {
                    additionalInfoValue = value;
                    OnPropertyChanged("AdditionalInfo");
                }
            }
        }
        private string externalIdValue;
        public string ExternalId
        {
            get { return externalIdValue; }
            set
            {
                if (externalIdValue != value)
                {
                    externalIdValue = value;
                    OnPropertyChanged("ExternalId");
                }
            }
        }
        /// <summary>
        /// Stored as a plain int and copied unchanged in both directions.
        /// </summary>
        private int sexValue;
        public int Sex
        {
            get { return sexValue; }
            set
            {
                if (sexValue != value)
                {
                    sexValue = value;
                    OnPropertyChanged("Sex");
                }
            }
        }
        /// <summary>
        /// Nullable, so a missing birthday is null. Changing from null to a date, or back, counts
        /// as a change and raises PropertyChanged.
        /// </summary>
        private DateTime? birthdayValue;
        public DateTime? Birthday
        {
            get { return birthdayValue; }
            set
            {
                if (birthdayValue != value)
                {
                    birthdayValue = value;
                    OnPropertyChanged("Birthday");
                }
            }
        }
        private DateTime createdOnValue;
        public DateTime CreatedOn
        {
            get { return createdOnValue; }
            set
            {
                if (createdOnValue != value)
                {
                    createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
        private DateTime modifiedOnValue;
        public DateTime ModifiedOn
        {
            get { return modifiedOnValue; }
            set
            {
                if (modifiedOnValue != value)
                {
                    modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
        private string createdByValue;
        public string CreatedBy
        {
            get { return createdByValue; }
            set
            {
                if (createdByValue != value)
                {
                    createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
        private string modifiedByValue;
        public string ModifiedBy
        {
            get { return modifiedByValue; }
            set
            {
                if (modifiedByValue != value)
                {
                    modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
        /// <summary>
        /// A string copied like the other columns, separate from the long Id that is written back
        /// to Entity.Id.
        /// </summary>
        private string lisIdValue;
        public string LisId
        {
            get { return lisIdValue; }
            set
            {
                if (lisIdValue != value)
                {
                    lisIdValue = value;
                    OnPropertyChanged("LisId");
                }
            }
        }        
        #endregion
    }
}
