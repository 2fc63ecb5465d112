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
    /// Strongly-typed entity for the SampleResult_ByTask class: a sample result with the task, the
    /// methodic and the sample number of its order.
    /// </summary>
    public class SampleResult_ByTask : SampleResult
    {
        SubSonic.Schema.ITable tbl;
        SubSonic.Repository.IRepository<SampleResult_ByTask> repo;
        /// <summary>
        /// Strings start empty rather than null, so the getters return an empty string until a
        /// value is set or loaded.
        /// </summary>
        string prefixDbColumn = "";
        string numberDbColumn = "";
        string suffixDbColumn = "";
        string methodicNameDbColumn = "";
        long idMethodicDbColumn;
        long idSampleDbColumn;

        /// <summary>
        /// Both constructors build a repository over this.db so that tbl holds this entity's table
        /// schema, which the property setters search when marking dirty columns.
        /// </summary>
        public SampleResult_ByTask(string connectionString, string providerName) : base(connectionString, providerName) {
            repo = new SubSonic.Repository.SubSonicRepository<SampleResult_ByTask>(this.db);
            tbl = repo.GetTable();
        }

        public SampleResult_ByTask() {
            repo = new SubSonic.Repository.SubSonicRepository<SampleResult_ByTask>(this.db);
            tbl = repo.GetTable();
        }

        /// <summary>
        /// IsLoaded takes the result of Load; when nothing matches, the fields keep their defaults.
        /// </summary>
        public SampleResult_ByTask(Expression<Func<SampleResult_ByTask, bool>> expression):this() {
            SetIsLoaded(repo.Load<SampleResult_ByTask>(this, expression));
        }

        /// <summary>
        /// A null or empty connection string selects the default database. Each call creates a new
        /// database object and repository.
        /// </summary>
        internal static IRepository<SampleResult_ByTask> GetRepo(string connectionString, string providerName)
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
            IRepository<SampleResult_ByTask> result = new SubSonicRepository<SampleResult_ByTask>(db);
            return result;
        }

        internal static IRepository<SampleResult_ByTask> GetRepo()
        {
            return GetRepo("", "");
        }

        private static SampleResult_ByTask SingleOrDefault(IRepository<SampleResult_ByTask> repo, Expression<Func<SampleResult_ByTask, bool>> expression)
        {
            // FirstOrDefault takes the first match, so several matching rows raise no error.
            SampleResult_ByTask single = repo.Find(expression).FirstOrDefault();            
            if (single != null)
            {
                // Rows returned by Find are flagged here as loaded and not new. When nothing
                // matches, the result is null.
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return null;
        }

        public static SampleResult_ByTask SingleOrDefault(Expression<Func<SampleResult_ByTask, bool>> expression)
        {
            IRepository<SampleResult_ByTask> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        public static SampleResult_ByTask SingleOrDefault(Expression<Func<SampleResult_ByTask, bool>> expression, string connectionString, string providerName)
        {
            IRepository<SampleResult_ByTask> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        private static SampleResult_ByTask SingleOrNew(IRepository<SampleResult_ByTask> repo, Expression<Func<SampleResult_ByTask, bool>> expression)
        {
            SampleResult_ByTask single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            // With no match, a new unsaved instance is returned instead of null, so callers never
            // receive null.
            single = new SampleResult_ByTask();
            return single;
        }

        public static SampleResult_ByTask SingleOrNew(Expression<Func<SampleResult_ByTask, bool>> expression)
        {
            IRepository<SampleResult_ByTask> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        public static SampleResult_ByTask SingleOrNew(Expression<Func<SampleResult_ByTask, bool>> expression, string connectionString, string providerName)
        {
            IRepository<SampleResult_ByTask> repo = GetRepo(connectionString, providerName);
            SampleResult_ByTask single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new SampleResult_ByTask(connectionString, providerName);
            return single;
        }

        public static bool Exists(Expression<Func<SampleResult_ByTask, bool>> expression, string connectionString, string providerName)
        {
            // Any is applied to the query, so the check runs against the database instead of
            // reading every row.
            return (SampleResult_ByTask.All(connectionString, providerName).Any(expression));
        }

        public static bool Exists(Expression<Func<SampleResult_ByTask, bool>> expression)
        {
            return (SampleResult_ByTask.All().Any(expression));
        }

        public static IList<SampleResult_ByTask> Find(Expression<Func<SampleResult_ByTask, bool>> expression)
        {
            IRepository<SampleResult_ByTask> repo = GetRepo();
            // ToList runs the query at once. The list is empty, not null, when nothing matches.
            return repo.Find(expression).ToList();
        }

        public static IList<SampleResult_ByTask> Find(Expression<Func<SampleResult_ByTask, bool>> expression, string connectionString, string providerName)
        {
            IRepository<SampleResult_ByTask> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        public static IQueryable<SampleResult_ByTask> All(string connectionString, string providerName)
        {
            // Returns a deferred query; nothing is read until it is enumerated.
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<SampleResult_ByTask> All()
        {
            return GetRepo().GetAll();
        }

        public static PagedList<SampleResult_ByTask> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<SampleResult_ByTask> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<SampleResult_ByTask> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<SampleResult_ByTask> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        #region ' Equality overloads

        public static bool operator ==(SampleResult_ByTask a, SampleResult_ByTask b)
        {
            // This also covers both arguments being null.
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            // The object casts above compare references, so the null check never calls this
            // operator again. Two distinct non-null instances are compared by Equals.
            return a.Equals(b);
        }

        public static bool operator !=(SampleResult_ByTask a, SampleResult_ByTask b)
        {
            return !(a == b);
        }
        #endregion

        [SubSonic.SqlGeneration.Schema.SubSonicStringLengthAttribute(1024)]
        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        public string Prefix
        {
            get
            {
                return prefixDbColumn;
            }
            set
            {
                // The column is added to the dirty list only on a real change, and at most once. If
                // the table has no column of that name, the value and the notification still change.
                if(prefixDbColumn != value) {
                    prefixDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Prefix");
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drc => drc.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("Prefix");
                }
            }
        }

        [SubSonic.SqlGeneration.Schema.SubSonicStringLengthAttribute(1024)]
        public string Number
        {
            get
            {
                return numberDbColumn;
            }
            set
            {
                if(numberDbColumn != value) {
                    numberDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Number");
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drc => drc.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("Number");
                }
            }
        }

        [SubSonic.SqlGeneration.Schema.SubSonicStringLengthAttribute(1024)]
        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        public string Suffix
        {
            get
            {
                return suffixDbColumn;
            }
            set
            {
                if(suffixDbColumn != value) {
                    suffixDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Suffix");
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drc => drc.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("Suffix");
                }
            }
        }

        [SubSonic.SqlGeneration.Schema.SubSonicStringLengthAttribute(255)]
        public string MethodicName
        {
            get
            {
                return methodicNameDbColumn;
            }
            set
            {
                if(methodicNameDbColumn != value) {
                    methodicNameDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "MethodicName");
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drc => drc.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("MethodicName");
                }
            }
        }

        public long IdMethodic
        {
            get
            {
                return idMethodicDbColumn;
            }
            set
            {
                if(idMethodicDbColumn != value) {
                    idMethodicDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdMethodic");
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drc => drc.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdMethodic");
                }
            }
        }

        public long IdSample
        {
            get
            {
                return idSampleDbColumn;
            }
            set
            {
                if(idSampleDbColumn != value) {
                    idSampleDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdSample");
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drc => drc.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdSample");
                }
            }
        }
    }
}
