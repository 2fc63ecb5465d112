/*
 * Typed SubSonic entity that extends SampleOrder with one IdTask column and adds static helpers
 * for querying its table. Each static helper gets a fresh repository from GetRepo. GetRepo binds
 * to the default database when no connection string is given, and to the given one otherwise. The
 * helper then passes the work to Find, GetAll or GetPaged. Rows that are found are flagged loaded
 * and not new. The IdTask setter records its column in the base class's dirty-column list and
 * raises a change notification.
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
    /// Strongly-typed entity for the SampleOrder_ByTask class.
    /// </summary>
    public class SampleOrder_ByTask : SampleOrder
    {
        /// <summary>
        /// Schema of the mapped table, read in each constructor; the IdTask setter looks its column
        /// up here by name.
        /// </summary>
        SubSonic.Schema.ITable tbl;
        /// <summary>
        /// Repository bound to this instance's db, used by the expression constructor to load the
        /// instance in place.
        /// </summary>
        SubSonic.Repository.IRepository<SampleOrder_ByTask> repo;
        long idTaskDbColumn;

        /// <summary>
        /// Binds the repository to whatever database the base constructor set up from the given
        /// connection details.
        /// </summary>
        public SampleOrder_ByTask(string connectionString, string providerName) : base(connectionString, providerName) {
            repo = new SubSonic.Repository.SubSonicRepository<SampleOrder_ByTask>(this.db);
            tbl = repo.GetTable();
        }

        public SampleOrder_ByTask() {
            repo = new SubSonic.Repository.SubSonicRepository<SampleOrder_ByTask>(this.db);
            tbl = repo.GetTable();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the load runs against the default database;
        /// the loaded flag records whether any row matched the expression.
        /// </summary>
        public SampleOrder_ByTask(Expression<Func<SampleOrder_ByTask, bool>> expression):this() {
            SetIsLoaded(repo.Load<SampleOrder_ByTask>(this, expression));
        }

        /// <summary>
        /// A new database object and repository are built on every call, and nothing is cached. A
        /// null or empty connection string selects the default database, and providerName is then
        /// not used.
        /// </summary>
        internal static IRepository<SampleOrder_ByTask> GetRepo(string connectionString, string providerName)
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
            IRepository<SampleOrder_ByTask> result = new SubSonicRepository<SampleOrder_ByTask>(db);
            return result;
        }

        internal static IRepository<SampleOrder_ByTask> GetRepo()
        {
            return GetRepo("", "");
        }

        /// <summary>
        /// Takes the first match only, without checking for more. A match is flagged loaded and not
        /// new so it is treated as an existing row; no match yields null.
        /// </summary>
        private static SampleOrder_ByTask SingleOrDefault(IRepository<SampleOrder_ByTask> repo, Expression<Func<SampleOrder_ByTask, bool>> expression)
        {
            SampleOrder_ByTask single = repo.Find(expression).FirstOrDefault();            
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return null;
        }

        public static SampleOrder_ByTask SingleOrDefault(Expression<Func<SampleOrder_ByTask, bool>> expression)
        {
            IRepository<SampleOrder_ByTask> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        public static SampleOrder_ByTask SingleOrDefault(Expression<Func<SampleOrder_ByTask, bool>> expression, string connectionString, string providerName)
        {
            IRepository<SampleOrder_ByTask> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Same lookup as SingleOrDefault, but with no match it returns an unsaved instance from
        /// the parameterless constructor, which binds to the default database.
        /// </summary>
        private static SampleOrder_ByTask SingleOrNew(IRepository<SampleOrder_ByTask> repo, Expression<Func<SampleOrder_ByTask, bool>> expression)
        {
            SampleOrder_ByTask single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            single = new SampleOrder_ByTask();
            return single;
        }

        public static SampleOrder_ByTask SingleOrNew(Expression<Func<SampleOrder_ByTask, bool>> expression)
        {
            IRepository<SampleOrder_ByTask> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        public static SampleOrder_ByTask SingleOrNew(Expression<Func<SampleOrder_ByTask, bool>> expression, string connectionString, string providerName)
        {
            IRepository<SampleOrder_ByTask> repo = GetRepo(connectionString, providerName);
            SampleOrder_ByTask single = SingleOrNew(repo, expression);
            // The helper's new instance is bound to the default database, so when a connection
            // string was given it is replaced by one bound to that database. A found row is kept
            // as it is.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new SampleOrder_ByTask(connectionString, providerName);
            return single;
        }

        /// <summary>
        /// Any is applied to the IQueryable returned by All rather than to a loaded list.
        /// </summary>
        public static bool Exists(Expression<Func<SampleOrder_ByTask, bool>> expression, string connectionString, string providerName)
        {
            return (SampleOrder_ByTask.All(connectionString, providerName).Any(expression));
        }

        public static bool Exists(Expression<Func<SampleOrder_ByTask, bool>> expression)
        {
            return (SampleOrder_ByTask.All().Any(expression));
        }

        /// <summary>
        /// ToList returns a new list of the matches, which is empty rather than null when nothing
        /// matches.
        /// </summary>
        public static IList<SampleOrder_ByTask> Find(Expression<Func<SampleOrder_ByTask, bool>> expression)
        {
            IRepository<SampleOrder_ByTask> repo = GetRepo();
            return repo.Find(expression).ToList();
        }

        public static IList<SampleOrder_ByTask> Find(Expression<Func<SampleOrder_ByTask, bool>> expression, string connectionString, string providerName)
        {
            IRepository<SampleOrder_ByTask> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        /// <summary>
        /// Returns a query that has not run yet; filters composed on it before enumeration become
        /// part of the same query.
        /// </summary>
        public static IQueryable<SampleOrder_ByTask> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<SampleOrder_ByTask> All()
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// sortBy and the page arguments are passed unchanged to SubSonic's GetPaged, which decides
        /// what they mean.
        /// </summary>
        public static PagedList<SampleOrder_ByTask> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<SampleOrder_ByTask> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<SampleOrder_ByTask> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<SampleOrder_ByTask> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        #region ' Equality overloads

        /// <summary>
        /// ReferenceEquals also covers the case where both are null. Only when both are non-null
        /// does the comparison fall through to Equals.
        /// </summary>
        public static bool operator ==(SampleOrder_ByTask a, SampleOrder_ByTask b)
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
        /// Defined as the negation of == so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(SampleOrder_ByTask a, SampleOrder_ByTask b)
        {
            return !(a == b);
        }
        #endregion

        /// <summary>
        /// Backed by a field that starts at 0.
        /// </summary>
        public long IdTask
        {
            get
            {
                return idTaskDbColumn;
            }
            set
            {
                // Assigning the current value does nothing: no dirty mark and no event. Example:
                // setting 7 while the field holds 7 returns at once; setting 8 stores it, marks
                // the column dirty and raises IdTask.
                if(idTaskDbColumn != value) {
                    idTaskDbColumn = value;
                    SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTask");
                    // The column is added at most once however often the value changes. If the
                    // table has no IdTask column, the value is still stored and the event still
                    // raised, but nothing is marked dirty.
                    if(col != null && !this.GetDirtyColumns().Any<SubSonic.Schema.IColumn>(drc => drc.Name == col.Name)) {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdTask");
                }
            }
        }
    }
}
