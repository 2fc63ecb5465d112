/*
 * Typed SubSonic entity that extends Sample with four string columns for biomaterial and patient
 * details, plus the same static query helpers as the other entities. Each helper gets a fresh
 * repository from GetRepo and passes the work to it; rows that are found are flagged loaded and
 * not new. Column setters mark their schema column dirty and raise a change event. The
 * OnPropertyChanged override then raises further events: patient fields also raise the computed
 * PatientFullInfo, and a biomaterial change copies its name into BiomaterialName. A lazily created
 * Orders list and an OrdersInitiated flag hold order data without any dirty tracking.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using SubSonic;
using SubSonic.Linq.Structure;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    /// <summary>
    /// Strongly-typed entity for the Sample class with patient details.
    /// </summary>
    public class Sample_Patient : Sample, ISampleWithOrders
    {

        /// <summary>
        /// Table schema that the column setters search by name to find the column to mark dirty.
        /// </summary>
        SubSonic.Schema.ITable tbl;
        /// <summary>
        /// Repository bound to this instance's db, used by the expression constructor to load the
        /// instance in place.
        /// </summary>
        SubSonic.Repository.IRepository<Sample_Patient> repo;        
        /// <summary>
        /// Backing fields start as empty strings, so a new instance's getters return "" rather than
        /// null until a caller assigns null.
        /// </summary>
        string biomaterialNameDbColumn = "";
        string patientInfoDbColumn = "";
        string patientInfoExDbColumn = "";
        string patientExtIdDbColumn = "";

        /// <summary>
        /// Binds the repository to the database the base constructor set up from the given
        /// connection details.
        /// </summary>
        public Sample_Patient(string connectionString, string providerName) : base(connectionString, providerName) {
            repo = new SubSonic.Repository.SubSonicRepository<Sample_Patient>(this.db);
            tbl = repo.GetTable();
        }

        public Sample_Patient() {
            repo = new SubSonic.Repository.SubSonicRepository<Sample_Patient>(this.db);
            tbl = repo.GetTable();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the load uses the default database; whether
        /// a row matched is stored as the loaded flag.
        /// </summary>
        public Sample_Patient(Expression<Func<Sample_Patient, bool>> expression):this() {
            SetIsLoaded(repo.Load<Sample_Patient>(this, expression));
        }

        /// <summary>
        /// Builds a new database object and repository on each call. A null or empty connection
        /// string picks the default database and ignores providerName.
        /// </summary>
        internal static IRepository<Sample_Patient> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            if (String.IsNullOrEmpty(connectionString))
            {
                db = new ROTOR_DB_dboDB();
            }
            else
            {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<Sample_Patient> result = new SubSonicRepository<Sample_Patient>(db);
            return result;
        }

        internal static IRepository<Sample_Patient> GetRepo()
        {
            return GetRepo("", "");
        }

        /// <summary>
        /// Takes the first match only. A match is marked loaded and not new so it counts as an
        /// existing row; no match gives null.
        /// </summary>
        private static Sample_Patient SingleOrDefault(IRepository<Sample_Patient> repo, Expression<Func<Sample_Patient, bool>> expression)
        {
            Sample_Patient single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return null;
        }

        public static Sample_Patient SingleOrDefault(Expression<Func<Sample_Patient, bool>> expression)
        {
            IRepository<Sample_Patient> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        public static Sample_Patient SingleOrDefault(Expression<Func<Sample_Patient, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Sample_Patient> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// With no match the result is a new, unsaved instance from the parameterless constructor,
        /// bound to the default database.
        /// </summary>
        private static Sample_Patient SingleOrNew(IRepository<Sample_Patient> repo, Expression<Func<Sample_Patient, bool>> expression)
        {
            Sample_Patient single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            single = new Sample_Patient();
            return single;
        }

        public static Sample_Patient SingleOrNew(Expression<Func<Sample_Patient, bool>> expression)
        {
            IRepository<Sample_Patient> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        public static Sample_Patient SingleOrNew(Expression<Func<Sample_Patient, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Sample_Patient> repo = GetRepo(connectionString, providerName);
            // Without a connection string both the lookup and the new instance use the default
            // database, so the shared helper gives the right binding.
            if (String.IsNullOrEmpty(connectionString))
            {
                return SingleOrNew(repo, expression);
            }
            // With no match, the new unsaved instance is bound to the given database.
            return SingleOrDefault(repo, expression) ?? new Sample_Patient(connectionString, providerName);
        }

        /// <summary>
        /// Any runs against the IQueryable from All rather than against a loaded list.
        /// </summary>
        public static bool Exists(Expression<Func<Sample_Patient, bool>> expression, string connectionString, string providerName)
        {
            return (Sample_Patient.All(connectionString, providerName).Any(expression));
        }

        public static bool Exists(Expression<Func<Sample_Patient, bool>> expression)
        {
            return (Sample_Patient.All().Any(expression));
        }

        /// <summary>
        /// ToList returns a new list, empty rather than null when nothing matches.
        /// </summary>
        public static IList<Sample_Patient> Find(Expression<Func<Sample_Patient, bool>> expression)
        {
            IRepository<Sample_Patient> repo = GetRepo();
            return repo.Find(expression).ToList();
        }

        public static IList<Sample_Patient> Find(Expression<Func<Sample_Patient, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Sample_Patient> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        /// <summary>
        /// Returns a query that has not run yet, bound to a newly built repository; each call
        /// builds another.
        /// </summary>
        public static IQueryable<Sample_Patient> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<Sample_Patient> All()
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// Sort key and page arguments go unchanged to SubSonic's GetPaged, which decides their
        /// meaning.
        /// </summary>
        public static PagedList<Sample_Patient> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<Sample_Patient> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<Sample_Patient> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<Sample_Patient> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        #region ' Equality overloads

        /// <summary>
        /// Identical references, including two nulls, are equal, and exactly one null is unequal;
        /// only two non-null instances reach Equals.
        /// </summary>
        public static bool operator ==(Sample_Patient a, Sample_Patient b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Negation of == so the pair of operators stays consistent.
        /// </summary>
        public static bool operator !=(Sample_Patient a, Sample_Patient b)
        {
            return !(a == b);
        }
        #endregion

        /// <summary>
        /// The attribute sizes the column at 1024 characters; unlike the three patient columns,
        /// this one has no SubSonicNullString attribute.
        /// </summary>
        [SubSonic.SqlGeneration.Schema.SubSonicStringLengthAttribute(1024)]
        public string BiomaterialName
        {
            get
            {
                return biomaterialNameDbColumn;
            }
            set
            {
                // Only a real change stores the value, marks the column dirty once and raises the
                // event; assigning the same string is a no-op. The override below passes
                // BiomaterialName only to the base, so this setter cannot call back into itself.
                if(biomaterialNameDbColumn != value) {
                    biomaterialNameDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "BiomaterialName");
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drd => drd.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("BiomaterialName");
                }
            }
        }

        /// <summary>
        /// Columns with SubSonicNullString are mapped as nullable, each with a length of 1024.
        /// </summary>
        [SubSonic.SqlGeneration.Schema.SubSonicStringLengthAttribute(1024)]
        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        public string PatientInfo
        {
            get
            {
                return patientInfoDbColumn;
            }
            set
            {
                // Raising PatientInfo here also raises PatientFullInfo through the override below,
                // and the same holds for PatientInfoEx and PatientExtId.
                if(patientInfoDbColumn != value) {
                    patientInfoDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "PatientInfo");
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(dre => dre.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("PatientInfo");
                }
            }
        }

        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        [SubSonic.SqlGeneration.Schema.SubSonicStringLengthAttribute(1024)]
        public string PatientInfoEx
        {
            get
            {
                return patientInfoExDbColumn;
            }
            set
            {
                if(patientInfoExDbColumn != value) {
                    patientInfoExDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "PatientInfoEx");
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drf => drf.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("PatientInfoEx");
                }
            }
        }

        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        [SubSonic.SqlGeneration.Schema.SubSonicStringLengthAttribute(1024)]
        public string PatientExtId
        {
            get
            {
                return patientExtIdDbColumn;
            }
            set
            {
                if(patientExtIdDbColumn != value) {
                    patientExtIdDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "PatientExtId");
                    // If the table lacks the column, the value is still stored and both events
                    // still fire, but nothing is marked dirty.
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drg => drg.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("PatientExtId");
                }
            }
        }

        /// <summary>
        /// Computed on every read from the three patient fields and never stored, so it has no
        /// column to mark dirty. Listeners learn of changes to it only through the events the
        /// override raises.
        /// </summary>
        public string PatientFullInfo
        {
            get
            {
                return DataAccess.Entities.Patient.BuildFullInfo(PatientInfo, PatientInfoEx, PatientExtId);
            }
        }

        /// <summary>
        /// The base handler runs first for every property, and the derived events follow.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // IdPatient is included so a change of patient identity also raises PatientFullInfo,
            // even though that value is built only from the three text fields.
            if(propertyName == "PatientInfo" || propertyName == "PatientInfoEx" || propertyName == "PatientExtId" || propertyName == "IdPatient")
            {
                OnPropertyChanged("PatientFullInfo");
            }
            else if(propertyName == "IdBiomaterial" || propertyName == "Biomaterial") {
                // When Biomaterial is null, the stored name is kept. Otherwise its Name goes
                // through the BiomaterialName setter, so the column is marked dirty only if the
                // name differs.
                if(this.Biomaterial != null) BiomaterialName = this.Biomaterial.Name;
                // Raised every time, so listeners hear BiomaterialName even when the name is
                // unchanged or Biomaterial is null. When the setter did change it, the event
                // arrives twice.
                OnPropertyChanged("BiomaterialName");
            }            
        }

        /// <summary>
        /// Plain flag with no side effects; reading Orders neither checks nor sets it.
        /// </summary>
        bool ordersInitiated;
        public bool OrdersInitiated
        {
            get => ordersInitiated;
            set => ordersInitiated = value;
        }

        List<SampleMethodic> orders;
        public List<SampleMethodic> Orders
        {
            get
            {
                // Created on first read and then reused, so Orders never returns null. There is no
                // setter, so every caller fills this same list.
                if(orders == null)
                {
                    orders = new List<SampleMethodic>();
                }
                return orders;
            }
        }
    }
}
