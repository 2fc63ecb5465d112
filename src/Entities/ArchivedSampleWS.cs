/*
 * Wraps an ArchivedSample record in a bindable object: the constructor copies the record's columns
 * into properties that raise PropertyChanged when their value changes, and edits stay in the
 * wrapper until Update or UpdateLite writes them back. Update copies every property into Entity,
 * saves it, re-reads the fields through Init, and then calls UpdateFK. UpdateFK deletes the
 * RemovedList items and saves the AddedList items of each child collection that has been read,
 * pointing the added ones at this record. The Biomaterial and Patient properties load the linked
 * record from Entity on first read and keep it, and setting either of them also sets its key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using SubSonic;
using SubSonic.Query;
using SubSonic.Schema;
using SubSonic.DataProviders;

using System.Runtime.CompilerServices;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: ArchivedSample
    /// Primary Key: ID_Sample
    /// </summary>
    public class ArchivedSampleWS : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by each property setter only when the new value differs from the old one, so Init
        /// and Update fire it just for columns whose value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Let subclasses use property changed events 
        /// </summary>
        /// <param name="propertyName"> </param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call can't turn the call into a null reference.
            PropertyChangedEventHandler eh = PropertyChanged;
            if (null != eh)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Extended Properties

        /// <summary>
        /// Child collections stay null until their property is first read; UpdateFK skips any that
        /// are still null, so collections never read cause no writes.
        /// </summary>
        private ChangesCollection<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositionsList;
        private ChangesCollection<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValuesList;
        private ChangesCollection<ArchivedSampleOrder> ArchivedSampleOrdersList;

        /// <summary>
        /// Cached linked records, filled on the first read of Biomaterial or Patient or directly by
        /// their setters.
        /// </summary>
        private Biomaterial biomaterialValue;
        private Patient patientValue;

        /// <summary>
        /// The stored record this wrapper reads from and writes to; it is set once by the
        /// constructor and kept for the wrapper's whole life.
        /// </summary>
        public ArchivedSample Entity
        {
            get; private set;
        }

        #endregion

        #region Default Settings

        /// <summary>
        /// Default constructor
        /// </summary>
        public ArchivedSampleWS() : this(new ArchivedSample())
        {
        }

        /// <summary>
        /// Creates instance ArchivedSampleWS with ArchivedSample entity
        /// </summary>
        /// <param name="entity"></param>
        public ArchivedSampleWS(ArchivedSample entity)
        {
            // Entity must be set before Init, which reads every column from it, so a null entity
            // makes Init throw; at this point no outside handler can be subscribed, so the events
            // Init raises reach nobody.
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Copies each column from Entity into the wrapper's properties through their setters; when
        /// it runs after Save, it picks up any field that Save changed.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            Prefix = Entity.Prefix;
            Number = Entity.Number;
            Suffix = Entity.Suffix;
            IdBiomaterial = Entity.IdBiomaterial;
            IdPatient = Entity.IdPatient;
            SenderInfo = Entity.SenderInfo;
            SenderOrganization = Entity.SenderOrganization;
            SamplingDate = Entity.SamplingDate;
        }

        /// <summary>
        /// Update entity with all fields
        /// </summary>
        public void Update()
        {
            // Every column, Id included, is written to Entity before Save, so the values edited
            // through the wrapper's properties are what gets stored.
            Entity.Id = Id;
            Entity.Prefix = Prefix;
            Entity.Number = Number;
            Entity.Suffix = Suffix;
            Entity.IdBiomaterial = IdBiomaterial;
            Entity.IdPatient = IdPatient;
            Entity.SenderInfo = SenderInfo;
            Entity.SenderOrganization = SenderOrganization;
            Entity.SamplingDate = SamplingDate;
            // Save runs before UpdateFK so this record is stored before child rows are pointed at
            // it and saved.
            Entity.Save();
            // Re-reading after Save keeps the wrapper in step with Entity; a value that Save
            // changed reaches the properties here and raises PropertyChanged.
            Init();

            UpdateFK();
        }

        /// <summary>
        /// Lite Update - doesn't save FK cross-tables
        /// </summary>
        public void UpdateLite()
        {
            // Copies the same columns as Update but neither calls Save nor touches the child
            // collections, so the caller must save Entity for the changes to be stored.
            Entity.Id = Id;
            Entity.Prefix = Prefix;
            Entity.Number = Number;
            Entity.Suffix = Suffix;
            Entity.IdBiomaterial = IdBiomaterial;
            Entity.IdPatient = IdPatient;
            Entity.SenderInfo = SenderInfo;
            Entity.SenderOrganization = SenderOrganization;
            Entity.SamplingDate = SamplingDate;
        }

        /// <summary>
        /// Returns columns collection of entity
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }

        /// <summary>
        /// Displays entity in readable text mode
        /// </summary>
        public override string ToString()
        {
            // Falls back to the default object text, the type name, only when Entity is null.
            if (Entity != null)
            {
                return Entity.ToString();
            }
            else
                return base.ToString();
        }

        # endregion

        #region Dependencies

        /// <summary>
        /// Returns ArchivedDeviceTaskMethodicPosition loaded by IdSample = {ID_Sample}
        /// </summary>
        public ICollection<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositions
        {
           get
           {
              // Built once from Entity's collection on first read; every later read returns that
              // same instance, and UpdateFK reads its AddedList and RemovedList.
              if (ArchivedDeviceTaskMethodicPositionsList == null)
              {
                 ArchivedDeviceTaskMethodicPositionsList = new ChangesCollection<ArchivedDeviceTaskMethodicPosition>(Entity.ArchivedDeviceTaskMethodicPositions);
              }
              return ArchivedDeviceTaskMethodicPositionsList;
           }
        }

        /// <summary>
        /// Returns ArchivedResultFunctionParameterValue loaded by IdSample = {ID_Sample}
        /// </summary>
        public ICollection<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValues
        {
           get
           {
              // Same lazy pattern: created from Entity's list on first read, reused afterwards,
              // and left null if never read.
              if (ArchivedResultFunctionParameterValuesList == null)
              {
                 ArchivedResultFunctionParameterValuesList = new ChangesCollection<ArchivedResultFunctionParameterValue>(Entity.ArchivedResultFunctionParameterValues);
              }
              return ArchivedResultFunctionParameterValuesList;
           }
        }

        /// <summary>
        /// Returns ArchivedSampleOrder loaded by IdSample = {ID_Sample}
        /// </summary>
        public ICollection<ArchivedSampleOrder> ArchivedSampleOrders
        {
           get
           {
              // Same lazy pattern; while this stays null, UpdateFK writes no order rows.
              if (ArchivedSampleOrdersList == null)
              {
                 ArchivedSampleOrdersList = new ChangesCollection<ArchivedSampleOrder>(Entity.ArchivedSampleOrders);
              }
              return ArchivedSampleOrdersList;
           }
        }

        /// <summary>
        /// Linked to Biomaterial by IdBiomaterial
        /// </summary>
        public Biomaterial Biomaterial
        {
            get
            {
                // Loads only while nothing is cached and a link exists. With IdBiomaterial 12, the
                // first read fetches Entity.Biomaterial and later reads return the cached object;
                // setting IdBiomaterial alone leaves the cache as it is.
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
                   // IdBiomaterial is not nullable, so -1 stands for no link. The cache is
                   // cleared, and the get returns null while IdBiomaterial stays -1.
                   IdBiomaterial = -1;
                   biomaterialValue = null;
               }
               else
               {
                   // Setting a record copies its Id into IdBiomaterial and caches the object, so
                   // the getter returns it without a load; Entity keeps its old key until Update
                   // or UpdateLite.
                   IdBiomaterial = value.Id;
                   biomaterialValue = value;
               }
            }
        }

        /// <summary>
        /// Linked to Patient by IdPatient
        /// </summary>
        public Patient Patient
        {
            get
            {
                // IdPatient is nullable, so null rather than -1 marks no link; the getter loads
                // from Entity only when IdPatient has a value and nothing is cached yet.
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
                   // Clearing the patient sets IdPatient to null and empties the cache, so the
                   // next read returns null without a load.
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
        /// Saves cross-tables FK
        /// </summary>
        private void UpdateFK()
        {

        // For each collection that was read, RemovedList items are deleted first, then AddedList
        // items are given this Entity as their Sample and saved.
        if (ArchivedDeviceTaskMethodicPositionsList != null)
        {
            foreach (var p in ArchivedDeviceTaskMethodicPositionsList.RemovedList)
            {
                p.Delete();
            }

            foreach (var p in ArchivedDeviceTaskMethodicPositionsList.AddedList)
            {
                // Pointing the child at Entity before its Save attaches it to this sample record.
                p.Sample = Entity;
                p.Save();
            }
        }

        // Same delete-then-attach pass for the result function parameter values.
        if (ArchivedResultFunctionParameterValuesList != null)
        {
            foreach (var p in ArchivedResultFunctionParameterValuesList.RemovedList)
            {
                p.Delete();
            }

            foreach (var p in ArchivedResultFunctionParameterValuesList.AddedList)
            {
                p.Sample = Entity;
                p.Save();
            }
        }

        if (ArchivedSampleOrdersList != null)
        {
            foreach (var p in ArchivedSampleOrdersList.RemovedList)
            {
                p.Delete();
            }

            foreach (var p in ArchivedSampleOrdersList.AddedList)
            {
                p.Sample = Entity;
                p.Save();
            }
        }

        }

        # endregion

        # region Properties

        private long idValue;
        /// <summary>
        /// Primary key
        /// </summary>
        public long Id
        {
            get
            {
                return this.idValue;
            }
            set
            {
                // Setters compare first, so assigning the current value raises no event; Init
                // relies on this when it re-reads unchanged fields.
                if (this.idValue != value)
                {
                    this.idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private string prefixValue;

        public string Prefix
        {
            get
            {
                return this.prefixValue;
            }
            set
            {
                // String != compares contents, so an equal string copied from Entity raises no
                // event.
                if (this.prefixValue != value)
                {
                    this.prefixValue = value;
                    OnPropertyChanged("Prefix");
                }
            }
        }

        private string numberValue;

        public string Number
        {
            get
            {
                return this.numberValue;
            }
            set
            {
                if (this.numberValue != value)
                {
                    this.numberValue = value;
                    OnPropertyChanged("Number");
                }
            }
        }

        private string suffixValue;

        public string Suffix
        {
            get
            {
                return this.suffixValue;
            }
            set
            {
                if (this.suffixValue != value)
                {
                    this.suffixValue = value;
                    OnPropertyChanged("Suffix");
                }
            }
        }

        private long idBiomaterialValue;
        /// <summary>
        /// ForeignKey
        /// </summary>
        public long IdBiomaterial
        {
            get
            {
                return this.idBiomaterialValue;
            }
            set
            {
                if (this.idBiomaterialValue != value)
                {
                    this.idBiomaterialValue = value;
                    OnPropertyChanged("IdBiomaterial");
                }
            }
        }

        private long? idPatientValue;
        /// <summary>
        /// Nullable ForeignKey
        /// </summary>
        public long? IdPatient
        {
            get
            {
                return this.idPatientValue;
            }
            set
            {
                // This is a lifted comparison on long?: null against 5 counts as different and
                // raises the event, while null against null doesn't.
                if (this.idPatientValue != value)
                {
                    this.idPatientValue = value;
                    OnPropertyChanged("IdPatient");
                }
            }
        }

        private string senderInfoValue;

        public string SenderInfo
        {
            get
            {
                return this.senderInfoValue;
            }
            set
            {
                if (this.senderInfoValue != value)
                {
                    this.senderInfoValue = value;
                    OnPropertyChanged("SenderInfo");
                }
            }
        }

        private string senderOrganizationValue;

        public string SenderOrganization
        {
            get
            {
                return this.senderOrganizationValue;
            }
            set
            {
                if (this.senderOrganizationValue != value)
                {
                    this.senderOrganizationValue = value;
                    OnPropertyChanged("SenderOrganization");
                }
            }
        }

        private DateTime samplingDateValue;

        public DateTime SamplingDate
        {
            get
            {
                return this.samplingDateValue;
            }
            set
            {
                // DateTime values compare by ticks, so any change to the date or time raises the
                // event.
                if (this.samplingDateValue != value)
                {
                    this.samplingDateValue = value;
                    OnPropertyChanged("SamplingDate");
                }
            }
        }

        #endregion 
    
    }
}
