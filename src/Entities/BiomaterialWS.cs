/*
 * Wraps a Biomaterial record in a bindable object whose properties raise PropertyChanged when
 * their value changes; the constructor fills them from Entity through Init. Update writes every
 * property back to Entity, saves it and re-reads it, then runs UpdateFK over the four child
 * collections. Those collections are built lazily from Entity, so a collection only takes part
 * once it has been read. There is no linked parent record here, only collections of records that
 * point at this biomaterial, and UpdateFK sets that link on each added item before saving it.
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
    /// Table: Biomaterial
    /// Primary Key: ID
    /// </summary>
    public class BiomaterialWS : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by a setter only when its value changes, and only to handlers already subscribed;
        /// the constructor's Init fires before any outside handler can subscribe.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Let subclasses use property changed events 
        /// </summary>
        /// <param name="propertyName"> </param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps the null check and the call on the same delegate, even if
            // handlers change in between.
            PropertyChangedEventHandler eh = PropertyChanged;
            if (null != eh)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Extended Properties

        /// <summary>
        /// Each list is null until its property is read; UpdateFK treats null as nothing to write.
        /// </summary>
        private ChangesCollection<ArchivedSample> ArchivedSamplesList;
        private ChangesCollection<MatrixBiomaterial> MatrixBiomaterialsList;
        private ChangesCollection<MethodicBiomaterial> MethodicBiomaterialsList;
        private ChangesCollection<Sample> SamplesList;


        /// <summary>
        /// The record behind the wrapper, fixed by the constructor; Update and UpdateLite write
        /// into it.
        /// </summary>
        public Biomaterial Entity
        {
            get; private set;
        }

        #endregion

        #region Default Settings

        /// <summary>
        /// Default constructor
        /// </summary>
        public BiomaterialWS() : this(new Biomaterial())
        {
        }

        /// <summary>
        /// Creates instance BiomaterialWS with Biomaterial entity
        /// </summary>
        /// <param name="entity"></param>
        public BiomaterialWS(Biomaterial entity)
        {
            // Entity is assigned before Init because Init reads every column from it.
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Copies each column from Entity through the property setters, which is also how Update
        /// refreshes the wrapper after Save.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            Name = Entity.Name;
            Designation = Entity.Designation;
            SystemType = Entity.SystemType;
            CreatedOn = Entity.CreatedOn;
            ModifiedOn = Entity.ModifiedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedBy = Entity.ModifiedBy;
            Code = Entity.Code;
        }

        /// <summary>
        /// Update entity with all fields
        /// </summary>
        public void Update()
        {
            // The audit columns CreatedOn, ModifiedOn, CreatedBy and ModifiedBy are copied as they
            // are; this method sets none of them itself.
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.Designation = Designation;
            Entity.SystemType = SystemType;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Code = Code;
            // Save precedes UpdateFK so the biomaterial is stored before the child rows that point
            // at it are saved; Init then picks up any field that Save changed.
            Entity.Save();
            Init();

            UpdateFK();
        }

        /// <summary>
        /// Lite Update - doesn't save FK cross-tables
        /// </summary>
        public void UpdateLite()
        {
            // Same copy as Update, but Entity isn't saved and the collections aren't written, so
            // nothing is stored until Entity is saved elsewhere.
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.Designation = Designation;
            Entity.SystemType = SystemType;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Code = Code;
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
            // Uses base.ToString, which gives the type name, only when Entity is null.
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
        /// Returns ArchivedSample loaded by IdBiomaterial = {ID}
        /// </summary>
        public ICollection<ArchivedSample> ArchivedSamples
        {
           get
           {
              // The first read wraps Entity's ArchivedSamples in a ChangesCollection and keeps it;
              // each later read returns the same instance, whose AddedList and RemovedList
              // UpdateFK reads.
              if (ArchivedSamplesList == null)
              {
                 ArchivedSamplesList = new ChangesCollection<ArchivedSample>(Entity.ArchivedSamples);
              }
              return ArchivedSamplesList;
           }
        }

        /// <summary>
        /// Returns MatrixBiomaterial loaded by IdBiomaterial = {ID}
        /// </summary>
        public ICollection<MatrixBiomaterial> MatrixBiomaterials
        {
           get
           {
              // Same lazy wrapping for the matrix biomaterials.
              if (MatrixBiomaterialsList == null)
              {
                 MatrixBiomaterialsList = new ChangesCollection<MatrixBiomaterial>(Entity.MatrixBiomaterials);
              }
              return MatrixBiomaterialsList;
           }
        }

        /// <summary>
        /// Returns MethodicBiomaterial loaded by IdBiomaterial = {ID}
        /// </summary>
        public ICollection<MethodicBiomaterial> MethodicBiomaterials
        {
           get
           {
              // Same lazy wrapping for the methodic biomaterials.
              if (MethodicBiomaterialsList == null)
              {
                 MethodicBiomaterialsList = new ChangesCollection<MethodicBiomaterial>(Entity.MethodicBiomaterials);
              }
              return MethodicBiomaterialsList;
           }
        }

        /// <summary>
        /// Returns Sample loaded by IdBiomaterial = {ID}
        /// </summary>
        public ICollection<Sample> Samples
        {
           get
           {
              // Same lazy wrapping for the samples; reading this property is what makes UpdateFK
              // process it.
              if (SamplesList == null)
              {
                 SamplesList = new ChangesCollection<Sample>(Entity.Samples);
              }
              return SamplesList;
           }
        }


        /// <summary>
        /// Saves cross-tables FK
        /// </summary>
        private void UpdateFK()
        {

        // For each collection that was read, removed items are deleted before added ones are
        // saved; with 2 removed and 3 added archived samples, that is 2 Delete calls followed by 3
        // Save calls.
        if (ArchivedSamplesList != null)
        {
            foreach (var p in ArchivedSamplesList.RemovedList)
            {
                p.Delete();
            }

            foreach (var p in ArchivedSamplesList.AddedList)
            {
                // Setting Biomaterial to Entity links the added record to this biomaterial before
                // it is saved.
                p.Biomaterial = Entity;
                p.Save();
            }
        }

        // Same delete-then-attach pass for the matrix links.
        if (MatrixBiomaterialsList != null)
        {
            foreach (var p in MatrixBiomaterialsList.RemovedList)
            {
                p.Delete();
            }

            foreach (var p in MatrixBiomaterialsList.AddedList)
            {
                p.Biomaterial = Entity;
                p.Save();
            }
        }

        // Same pass for the methodic links.
        if (MethodicBiomaterialsList != null)
        {
            foreach (var p in MethodicBiomaterialsList.RemovedList)
            {
                p.Delete();
            }

            foreach (var p in MethodicBiomaterialsList.AddedList)
            {
                p.Biomaterial = Entity;
                p.Save();
            }
        }

        // Samples get the same pass; the four blocks run in a fixed order, starting with archived
        // samples.
        if (SamplesList != null)
        {
            foreach (var p in SamplesList.RemovedList)
            {
                p.Delete();
            }

            foreach (var p in SamplesList.AddedList)
            {
                p.Biomaterial = Entity;
                p.Save();
            }
        }

        }

        # endregion

        # region Properties

        /// <summary>
        /// Update and UpdateLite copy the primary key into Entity like any other column.
        /// </summary>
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
                // Assigning the current value does nothing, so re-reading unchanged columns in
                // Init raises no events.
                if (this.idValue != value)
                {
                    this.idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private string nameValue;

        public string Name
        {
            get
            {
                return this.nameValue;
            }
            set
            {
                if (this.nameValue != value)
                {
                    this.nameValue = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string designationValue;

        public string Designation
        {
            get
            {
                return this.designationValue;
            }
            set
            {
                if (this.designationValue != value)
                {
                    this.designationValue = value;
                    OnPropertyChanged("Designation");
                }
            }
        }

        /// <summary>
        /// SystemType is a plain int, copied both ways without checks.
        /// </summary>
        private int systemTypeValue;

        public int SystemType
        {
            get
            {
                return this.systemTypeValue;
            }
            set
            {
                if (this.systemTypeValue != value)
                {
                    this.systemTypeValue = value;
                    OnPropertyChanged("SystemType");
                }
            }
        }

        private DateTime createdOnValue;

        public DateTime CreatedOn
        {
            get
            {
                return this.createdOnValue;
            }
            set
            {
                // DateTime equality compares ticks, so only a real change in the timestamp raises
                // the event.
                if (this.createdOnValue != value)
                {
                    this.createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }

        private DateTime modifiedOnValue;

        public DateTime ModifiedOn
        {
            get
            {
                return this.modifiedOnValue;
            }
            set
            {
                if (this.modifiedOnValue != value)
                {
                    this.modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }

        private string createdByValue;

        public string CreatedBy
        {
            get
            {
                return this.createdByValue;
            }
            set
            {
                if (this.createdByValue != value)
                {
                    this.createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        private string modifiedByValue;

        public string ModifiedBy
        {
            get
            {
                return this.modifiedByValue;
            }
            set
            {
                if (this.modifiedByValue != value)
                {
                    this.modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }

        private string codeValue;

        public string Code
        {
            get
            {
                return this.codeValue;
            }
            set
            {
                // Strings compare by contents; null and an empty string count as different.
                if (this.codeValue != value)
                {
                    this.codeValue = value;
                    OnPropertyChanged("Code");
                }
            }
        }

        #endregion 
    
    }
}
