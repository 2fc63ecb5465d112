/*
 * Maps one row of the ArchivedResultFunctionParameterValue table to an object and lets callers
 * load, query, insert, update and delete such rows through a SubSonic repository. Each instance
 * builds its own database context and repository in its constructor, then Init fetches the table
 * schema so property setters can find their column and record it in a dirty list. Static helpers
 * create a fresh repository on every call, using the default connection when the connection string
 * is null or empty. Save picks Add for new records and Update for the rest, and Update writes only
 * when some column is dirty. Foreign-key properties fetch the related row lazily and cache it
 * until the stored id changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using SubSonic;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
namespace DataAccess.Entities 
{
	/// <summary>
	/// This is an ActiveRecord class which wraps the ArchivedResultFunctionParameterValue table.
	/// </summary>
	public class ArchivedResultFunctionParameterValue : IBasicRecord, IActiveRecord, INotifyPropertyChanged
	{
        #region Fields
        /// <summary>
        /// Init sets this to true. Add, Load and the SingleOrDefault/SingleOrNew lookups clear it.
        /// Save reads it to choose insert or update, and Equals and GetHashCode switch to the key
        /// only once it is false.
        /// </summary>
        private bool isNew;
        private bool isLoaded;
        /// <summary>
        /// Columns changed since the last load or write. Each setter adds its column at most once,
        /// and Add and a non-empty Update empty the list.
        /// </summary>
        private List<IColumn> dirtyColumns;
        /// <summary>
        /// Context for this record's instance methods. Update, Add, Save and Delete without
        /// arguments use its DataProvider, so a record built with a connection string writes to
        /// that database.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        /// <summary>
        /// Schema fetched once in Init. Setters search its Columns by name, so it must be set
        /// before any property is assigned.
        /// </summary>
        private ITable tbl;
        private IRepository<ArchivedResultFunctionParameterValue> repo;
        /// <summary>
        /// Cached related rows for the foreign-key properties below. Each getter compares the
        /// cached row's Id with the matching id field and reloads when they differ.
        /// </summary>
        private DataAccess.Entities.ArchivedDeviceTaskMethodic deviceTaskMethodicDbColumn;
        private DataAccess.Entities.ReactionMix reactionMixDbColumn;
        private DataAccess.Entities.ArchivedReagentRepeat reagentRepeatDbColumn;
        private DataAccess.Entities.ArchivedSample sampleDbColumn;
        private long idDbColumn;
        private long idDeviceTaskMethodicDbColumn;
        /// <summary>
        /// Null in these nullable ids means no related row, and the matching getter then returns
        /// its cache without querying.
        /// </summary>
        private long? idReactionMixDbColumn;
        private long? idSampleDbColumn;
        private string valueDbColumn;
        private long? idReagentRepeatDbColumn;
        #endregion

        #region Notify Property Changed
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion
                
        #region Public properties

        /// <summary>
        /// Returns the IsNew status.
        /// </summary>
        /// <returns>bool</returns>
        public bool IsNew()
{
    return isNew;
}

        /// <summary>
        /// Gets or sets whether this instance is new.
        /// </summary>
        /// <remarks>It is public to enable Linq compatibility</remarks>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        [SubSonicIgnore]          
        public bool IsNewProperty
{
    get { return isNew; }
}
               
        /// <summary>
        /// Sets the status for this object to IsNew
        /// </summary>
        /// <param name="state">if set to <c>true</c> [is new].</param>
        public void SetIsNew(bool state)
{
    this.isNew = state;
}
       

        /// <summary>
        /// Returns the IsLoaded status.
        /// </summary>
        /// <returns>bool</returns>
        public bool IsLoaded()
{
    return isLoaded;
}

        /// <summary>
        /// Sets the IsLoaded status for this object
        /// </summary>
        /// <param name="state">if set to <c>true</c> [is loaded].</param>
        public void SetIsLoaded(bool state)
{
    this.isLoaded = state;
}

        /// <summary>
        /// Returns true if the underlying row has been changed
        /// </summary>
        /// <returns></returns>
        public bool IsDirty()
        {
            // Only changes recorded by the setters count. A value assigned to a column the schema
            // lookup cannot find leaves this false.
            return dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Returns a collection of IColumns that are dirty (i.e. have unsaved changes).
        /// </summary>
        /// <returns></returns>
        public List<IColumn> GetDirtyColumns()
        {
            // Returns the list itself rather than a copy, so anything a caller adds or removes
            // changes what IsDirty and Update see.
            return dirtyColumns;
        }

        /// <summary>
        /// List of IColumns for the table
        /// </summary>
        public IList<IColumn> Columns
        {
            get { return tbl.Columns; }
        }
        #endregion
        
        #region ctor    
        /// <summary>
        /// Every setter needs the dirty list and the table, and GetTable needs repo, so both
        /// constructors create repo before calling Init. Every instance built this way starts out
        /// marked new.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }

        /// <summary>
        /// Field initializers run before any constructor body, so both names start as an empty
        /// string, not null. ToString and DescriptorValue therefore return "" for a fresh record.
        /// </summary>
        private string resultFunctionParameterNameDbColumn = "";
        private string channelNameDbColumn = "";
        public ArchivedResultFunctionParameterValue(string connectionString, string providerName)
        {
            // An explicit connection, so this record's argument-less writes go to that database.
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<ArchivedResultFunctionParameterValue>(db);
            Init();
        }
        public ArchivedResultFunctionParameterValue()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<ArchivedResultFunctionParameterValue>(db);
            Init();

        }
        /// <summary>
        /// Runs the parameterless constructor first, so this overload always uses the default
        /// connection. The boolean returned by the repository's Load becomes IsLoaded.
        /// </summary>
        public ArchivedResultFunctionParameterValue(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression) : this()
        {
            SetIsLoaded(repo.Load(this, expression));
            if(isLoaded)
            {
            }
        }

        /// <summary>
        /// A null or empty connection string selects the default context and providerName is then
        /// ignored, so GetRepo("", "x") and GetRepo() behave alike. A new context and repository
        /// are made on every call.
        /// </summary>
        internal static IRepository<ArchivedResultFunctionParameterValue> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            if(String.IsNullOrEmpty(connectionString))
            {
            	db = new ROTOR_DB_dboDB();
            }
            else
            {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<ArchivedResultFunctionParameterValue> repo = new SubSonicRepository<ArchivedResultFunctionParameterValue>(db);
            return repo;
        }
        internal static IRepository<ArchivedResultFunctionParameterValue> GetRepo()
        {
            return GetRepo("","");
        }

        /// <summary>
        /// Takes the first result of Find, so when several rows match, the one returned depends on
        /// the query's order. A hit is flagged loaded and not new, so Save on it updates rather
        /// than inserts.
        /// </summary>
        private static ArchivedResultFunctionParameterValue SingleOrDefault(IRepository<ArchivedResultFunctionParameterValue> repo , Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression)
        {
            ArchivedResultFunctionParameterValue single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            else
                return null;
        }
        public static ArchivedResultFunctionParameterValue SingleOrDefault(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression)
        {
            IRepository<ArchivedResultFunctionParameterValue> repo = GetRepo();
            return SingleOrDefault(repo,expression);
        }
        public static ArchivedResultFunctionParameterValue SingleOrDefault(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression,string connectionString, string providerName)
        {
            IRepository<ArchivedResultFunctionParameterValue> repo = GetRepo(connectionString,providerName);
            return SingleOrDefault(repo,expression);
        }
        /// <summary>
        /// Same lookup as SingleOrDefault, but a miss gives a fresh unsaved record instead of null.
        /// </summary>
        private static ArchivedResultFunctionParameterValue SingleOrNew(IRepository<ArchivedResultFunctionParameterValue> repo , Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression)
        {

            ArchivedResultFunctionParameterValue single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            else
            {
                // The new record uses the default connection even when repo was built for another
                // one. The values in the expression are not copied into it, so the caller must set
                // them before saving.
                // The overload that takes a connection string rebinds it to that database.
                single = new ArchivedResultFunctionParameterValue();
                return single;
            }
        }
        public static ArchivedResultFunctionParameterValue SingleOrNew(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression)
        {
            IRepository<ArchivedResultFunctionParameterValue> repo = GetRepo();
            return SingleOrNew(repo,expression);
        }
        /// <summary>
        /// With an empty connection string the default-connection record from the private overload
        /// is returned as is. A found record is never replaced.
        /// </summary>
        public static ArchivedResultFunctionParameterValue SingleOrNew(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression, string connectionString, string providerName)
        {
            IRepository<ArchivedResultFunctionParameterValue> repo = GetRepo(connectionString,providerName);
            ArchivedResultFunctionParameterValue single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new ArchivedResultFunctionParameterValue(connectionString, providerName);
            return single;
        }

        /// <summary>
        /// Returns true if ArchivedResultFunctionParameterValue exists in the database, otherwise false.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">Name of the connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns>True if exists, false if not</returns>
        public static bool Exists(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression, string connectionString, string providerName)
        {
            // Any is applied to the IQueryable from GetAll, so the test is composed onto the
            // repository query instead of first loading every row into a list.
            return ArchivedResultFunctionParameterValue.All(connectionString,providerName).Any<ArchivedResultFunctionParameterValue>(expression);
        } 
        
        public static bool Exists(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression)
        {
            return ArchivedResultFunctionParameterValue.All().Any<ArchivedResultFunctionParameterValue>(expression);
        } 
        
        /// <summary>
        /// ToList runs the query at once. Unlike SingleOrDefault, these results are not marked
        /// loaded or not-new here.
        /// </summary>
        public static IList<ArchivedResultFunctionParameterValue> Find(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression)
        {
            return GetRepo().Find(expression).ToList<ArchivedResultFunctionParameterValue>();
        }
        
        public static IList<ArchivedResultFunctionParameterValue> Find(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression, string connectionString, string providerName)
        {
            return GetRepo(connectionString,providerName).Find(expression).ToList<ArchivedResultFunctionParameterValue>();
        } 
            /// <summary>
        /// Returns an ActiveRecord object IQueryable collection
        /// </summary>
        /// <param name="connectionString">Name of the connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns>IQueryable<ArchivedResultFunctionParameterValue></returns>
        public static IQueryable<ArchivedResultFunctionParameterValue> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString,providerName).GetAll();
        }

        /// <summary>
        /// Returns an unexecuted query. Each enumeration runs against the repository made for this
        /// call.
        /// </summary>
        public static IQueryable<ArchivedResultFunctionParameterValue> All()
        {
            return GetRepo().GetAll();
        }

        public static PagedList<ArchivedResultFunctionParameterValue> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }


		
		public static PagedList<ArchivedResultFunctionParameterValue> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
	
        public static PagedList<ArchivedResultFunctionParameterValue> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
		
		public static PagedList<ArchivedResultFunctionParameterValue> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
        #endregion
        
        #region Equality Test
        /// <summary>
        /// ReferenceEquals covers two nulls and the same instance. Casting to object in the next
        /// check keeps the null test from calling this operator again. Otherwise Equals decides.
        /// </summary>
        public static bool operator ==(ArchivedResultFunctionParameterValue a, ArchivedResultFunctionParameterValue b)
        {
            if(System.Object.ReferenceEquals(a, b)) 
			{
                return true;
			}
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(ArchivedResultFunctionParameterValue a, ArchivedResultFunctionParameterValue b)
        {
            return !(a == b);
        }
        #endregion
        
        #region Misc Methods
        /// <summary>
        /// SetKeyValue looks up the property by this name through reflection, so renaming Id
        /// without changing this string breaks key assignment after an insert.
        /// </summary>
        public string KeyName()
        {
            return "Id";
        }
        public object KeyValue()
        {
            // Id is a long, so the boxed value is never null.
            return Id;
        }
        public void SetKeyValue(object value) 
        {
            // Null and DBNull are ignored, and the key stays as it was. Any other value is
            // converted to long (for example a decimal 42 becomes 42L) and assigned through the Id
            // setter, which marks Id dirty and raises PropertyChanged.
            if (value != null && value != DBNull.Value)
            {
                object id = value.ChangeTypeTo<long>();
                this.GetType().GetProperty(KeyName()).SetValue(this,id,null);
            }
        }
        /// <summary>
        /// putting this in for dynamic dropdown support
        /// </summary>
        /// <returns>
        /// string
        /// </returns>
        public override string ToString()
        {
            // The name starts as "", so a fresh record prints an empty string. The type name
            // appears only after the name is set to null.
            if (ResultFunctionParameterName != null)
            {
                return ResultFunctionParameterName.ToString();
            }
            else
            {
                return base.ToString();
            }
        } 

        /// <summary>
        /// putting this in for dynamic dropdown support
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>
        /// bool
        /// </returns>
        public override bool Equals(object obj)
        {
            // Once a record is not new, equality is by key: two loaded instances with Id 42 are
            // equal. A new record falls back to reference equality. Only this instance's flag is
            // checked, not obj's.
            if (obj is ArchivedResultFunctionParameterValue && KeyValue() != null && !isNew)
            {
                return KeyValue().Equals(((ArchivedResultFunctionParameterValue)obj).KeyValue());
            }
            else
            {
                return base.Equals(obj);
            }
        } 
        /// <summary>
        /// putting this in for dynamic dropdown support
        /// </summary>
        /// <returns>
        /// int
        /// </returns>
        public override int GetHashCode()
        {
            // Kept in step with Equals. The hash switches from the object default to the key's
            // hash when the record stops being new or its Id changes, so a record put in a hash
            // set before Save can no longer be found there afterwards.
            if (!isNew && KeyValue() != null) {
                return KeyValue().GetHashCode();
            }
            else
            {
                return base.GetHashCode();
            }
        }
        public string DescriptorValue()
        {
            // Same source as ToString, but returns "" instead of the type name when the name is
            // null.
            if (ResultFunctionParameterName != null)
            {
                return ResultFunctionParameterName.ToString();
            }
            else
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// The static GetDescriptorColumn returns the same name. Both must change together with the
        /// property.
        /// </summary>
        public string DescriptorColumn()
        {
            return "ResultFunctionParameterName";
        }
        /// <summary>
        /// Must match KeyName, which SetKeyValue relies on.
        /// </summary>
        public static string GetKeyColumn()
        {
            return "Id";
        }
        public static string GetDescriptorColumn()
        {
            return "ResultFunctionParameterName";
        }
        #endregion

        #region ForeignKey Properties
        /// <summary>
        /// Returns a ArchivedDeviceTaskMethodic ActiveRecord object related to this ArchivedResultFunctionParameterValue
        /// 
        /// </summary>
        public DataAccess.Entities.ArchivedDeviceTaskMethodic DeviceTaskMethodic
        {
            get
            {
                // IdDeviceTaskMethodic is not nullable, so unlike the other three getters this one
                // queries whenever the cache is empty, including after a null assignment stored
                // -1. The lookup calls SingleOrDefault without a connection string, not this
                // record's db.
                if(deviceTaskMethodicDbColumn==null || deviceTaskMethodicDbColumn.Id!=idDeviceTaskMethodicDbColumn)
				    deviceTaskMethodicDbColumn=DataAccess.Entities.ArchivedDeviceTaskMethodic.SingleOrDefault(x => x.Id == this.IdDeviceTaskMethodic);
				return deviceTaskMethodicDbColumn;
			}
			set
			{
			    // A cleared relation is stored as -1 because this id cannot hold null. The
			    // IdDeviceTaskMethodic setter marks the column dirty.
			    if(value==null)
				{
				    IdDeviceTaskMethodic=-1;
				    deviceTaskMethodicDbColumn=null;
				}
				else
				{
				    // Assigning a row copies its Id and caches the row, so the getter returns this
				    // instance without a query while the ids agree.
				    IdDeviceTaskMethodic=value.Id;
				    deviceTaskMethodicDbColumn=value;
				}
			}
		}
        /// <summary>
        /// Returns a ReactionMix ActiveRecord object related to this ArchivedResultFunctionParameterValue
        /// 
        /// </summary>
        public DataAccess.Entities.ReactionMix ReactionMix
        {
            get
            {
                // Queries only when an id is set and the cache is missing or points at another
                // row. For example, IdReactionMix 7 with cached mix 5 reloads. Setting
                // IdReactionMix to null directly leaves the previously cached row being returned.
                if(idReactionMixDbColumn.HasValue && (reactionMixDbColumn==null || reactionMixDbColumn.Id!=idReactionMixDbColumn))
				    reactionMixDbColumn=DataAccess.Entities.ReactionMix.SingleOrDefault(x => x.Id == this.IdReactionMix);
				return reactionMixDbColumn;
			}
			set
			{
			    if(value==null)
				{
				    // Clearing stores null in the id, which the IdReactionMix setter marks dirty.
				    IdReactionMix=null;
				    reactionMixDbColumn=null;
				}
				else
				{
				    IdReactionMix=value.Id;
				    reactionMixDbColumn=value;
				}
			}
		}
        /// <summary>
        /// Returns a ArchivedReagentRepeat ActiveRecord object related to this ArchivedResultFunctionParameterValue
        /// 
        /// </summary>
        public DataAccess.Entities.ArchivedReagentRepeat ReagentRepeat
        {
            get
            {
                // Same caching rule as ReactionMix, keyed by IdReagentRepeat.
                if(idReagentRepeatDbColumn.HasValue && (reagentRepeatDbColumn==null || reagentRepeatDbColumn.Id!=idReagentRepeatDbColumn))
				    reagentRepeatDbColumn=DataAccess.Entities.ArchivedReagentRepeat.SingleOrDefault(x => x.Id == this.IdReagentRepeat);
				return reagentRepeatDbColumn;
			}
			set
			{
			    if(value==null)
				{
				    IdReagentRepeat=null;
				    reagentRepeatDbColumn=null;
				}
				else
				{
				    IdReagentRepeat=value.Id;
				    reagentRepeatDbColumn=value;
				}
			}
		}
        /// <summary>
        /// Returns a ArchivedSample ActiveRecord object related to this ArchivedResultFunctionParameterValue
        /// 
        /// </summary>
        public DataAccess.Entities.ArchivedSample Sample
        {
            get
            {
                // Same caching rule as ReactionMix, keyed by IdSample.
                if(idSampleDbColumn.HasValue && (sampleDbColumn==null || sampleDbColumn.Id!=idSampleDbColumn))
				    sampleDbColumn=DataAccess.Entities.ArchivedSample.SingleOrDefault(x => x.Id == this.IdSample);
				return sampleDbColumn;
			}
			set
			{
			    if(value==null)
				{
				    IdSample=null;
				    sampleDbColumn=null;
				}
				else
				{
				    IdSample=value.Id;
				    sampleDbColumn=value;
				}
			}
		}
		#endregion
		#region Props
		
          
		/// <summary>
		/// After an insert, Add sets this from the value the repository returns.
		/// </summary>
		[SubSonicPrimaryKey]
		public long Id 
	    {
		    get
		    {
				return idDbColumn;
			}
		    set
		    {
				// Every setter below follows this pattern. An equal value skips all work, so there
				// is no dirty mark and no event. Otherwise the setter stores the value, marks the
				// schema column of that name dirty once and raises PropertyChanged.
				// SingleOrDefault throws if the schema holds two columns with the name.
				if(idDbColumn != value)
	            {
			        idDbColumn = value;
		            var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
		            if (col != null)
		            {
		                if (!GetDirtyColumns().Any(x => x.Name == col.Name))
		                {
		                    GetDirtyColumns().Add(col);
		                }
		            }
		            this.OnPropertyChanged("Id");
				}
            }
        }
		  
          
		public long IdDeviceTaskMethodic 
	    {
		    get
		    {
				return idDeviceTaskMethodicDbColumn;
			}
		    set
		    {
				if(idDeviceTaskMethodicDbColumn != value)
	            {
			        idDeviceTaskMethodicDbColumn = value;
		            // The name literal must match the schema column. A mismatch leaves col null,
		            // so the change is stored but never recorded as dirty.
		            var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdDeviceTaskMethodic");
		            if (col != null)
		            {
		                if (!GetDirtyColumns().Any(x => x.Name == col.Name))
		                {
		                    GetDirtyColumns().Add(col);
		                }
		            }
		            this.OnPropertyChanged("IdDeviceTaskMethodic");
				}
            }
        }
		  
          
		[SubSonicStringLength(255)]
		public string ResultFunctionParameterName 
	    {
		    get
		    {
				return resultFunctionParameterNameDbColumn;
			}
		    set
		    {
				// != on strings compares by value, so assigning an equal string does not mark the
				// column dirty.
				if(resultFunctionParameterNameDbColumn != value)
	            {
			        resultFunctionParameterNameDbColumn = value;
		            var col = tbl.Columns.SingleOrDefault(x => x.Name == "ResultFunctionParameterName");
		            if (col != null)
		            {
		                if (!GetDirtyColumns().Any(x => x.Name == col.Name))
		                {
		                    GetDirtyColumns().Add(col);
		                }
		            }
		            this.OnPropertyChanged("ResultFunctionParameterName");
				}
            }
        }
		  
          
		/// <summary>
		/// Unlike ResultFunctionParameterName, this property carries SubSonicNullString. It still
		/// starts as "" here.
		/// </summary>
		[SubSonicStringLength(255)]
		[SubSonicNullString]
		public string ChannelName 
	    {
		    get
		    {
				return channelNameDbColumn;
			}
		    set
		    {
				if(channelNameDbColumn != value)
	            {
			        channelNameDbColumn = value;
		            var col = tbl.Columns.SingleOrDefault(x => x.Name == "ChannelName");
		            if (col != null)
		            {
		                if (!GetDirtyColumns().Any(x => x.Name == col.Name))
		                {
		                    GetDirtyColumns().Add(col);
		                }
		            }
		            this.OnPropertyChanged("ChannelName");
				}
            }
        }
		  
          
		public long? IdReactionMix 
	    {
		    get
		    {
				return idReactionMixDbColumn;
			}
		    set
		    {
				// Lifted comparison on long?: null against null counts as equal, while null
				// against 0 differs and marks the column.
				if(idReactionMixDbColumn != value)
	            {
			        idReactionMixDbColumn = value;
		            var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdReactionMix");
		            if (col != null)
		            {
		                if (!GetDirtyColumns().Any(x => x.Name == col.Name))
		                {
		                    GetDirtyColumns().Add(col);
		                }
		            }
		            this.OnPropertyChanged("IdReactionMix");
				}
            }
        }
		  
          
		public long? IdSample 
	    {
		    get
		    {
				return idSampleDbColumn;
			}
		    set
		    {
				if(idSampleDbColumn != value)
	            {
			        idSampleDbColumn = value;
		            var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdSample");
		            if (col != null)
		            {
		                if (!GetDirtyColumns().Any(x => x.Name == col.Name))
		                {
		                    GetDirtyColumns().Add(col);
		                }
		            }
		            this.OnPropertyChanged("IdSample");
				}
            }
        }
		  
          
		/// <summary>
		/// Starts as null, unlike the two name fields, which start as "".
		/// </summary>
		[SubSonicLongString]
		public string Value 
	    {
		    get
		    {
				return valueDbColumn;
			}
		    set
		    {
				if(valueDbColumn != value)
	            {
			        valueDbColumn = value;
		            var col = tbl.Columns.SingleOrDefault(x => x.Name == "Value");
		            if (col != null)
		            {
		                if (!GetDirtyColumns().Any(x => x.Name == col.Name))
		                {
		                    GetDirtyColumns().Add(col);
		                }
		            }
		            this.OnPropertyChanged("Value");
				}
            }
        }
		  
          
		public long? IdReagentRepeat 
	    {
		    get
		    {
				return idReagentRepeatDbColumn;
			}
		    set
		    {
				if(idReagentRepeatDbColumn != value)
	            {
			        idReagentRepeatDbColumn = value;
		            var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdReagentRepeat");
		            if (col != null)
		            {
		                if (!GetDirtyColumns().Any(x => x.Name == col.Name))
		                {
		                    GetDirtyColumns().Add(col);
		                }
		            }
		            this.OnPropertyChanged("IdReagentRepeat");
				}
            }
        }
        #endregion

        #region ObjectDataSource support

        /// <summary>
        /// Builds the update command for this record.
        /// </summary>
        public DbCommand GetUpdateCommand()
        {
            // Builds the command from current values with db.Provider. Nothing executes, and the
            // dirty list is left untouched.
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Builds the insert command for this record.
        /// </summary>
        public DbCommand GetInsertCommand()
        {
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Builds the delete command for this record.
        /// </summary>
        public DbCommand GetDeleteCommand()
        {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Updates a record, can be used with the Object Data Source
        /// </summary>
        public void Update()
        {
            // Uses this record's own db, which may differ from the default connection.
            this.Update(db.DataProvider);
        }
        /// <summary>
        /// Updates the specified collection.
        /// </summary>
        /// <param name="collection">The collection.</param>
        public static void Update(IEnumerable<ArchivedResultFunctionParameterValue> collection)
        {
            // Uses a fresh default-connection repository, and the records' own dirty lists are not
            // cleared.
            GetRepo().Update(collection);
        }

        /// <summary>
        /// Updates a record, can be used with the Object Data Source
        /// </summary>
        public void Update(IDataProvider provider)
        {
            // A record with no dirty columns skips the write entirely. The list is cleared only
            // after repo.Update returns, so an exception leaves it intact for another attempt.
            if (dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
                dirtyColumns.Clear();
            }
        }

        /// <summary>
        /// Deletes one record, can be used with the Object Data Source
        /// </summary>
        public void Delete()
        {
            this.Delete(db.DataProvider);
        }

        /// <summary>
        /// Adds a record. Used by the NewRecord() method.
        /// </summary>
        public void Add()
        {
            Add(db.DataProvider);
        }

		/// <summary>
		/// Adds the specified provider.
		/// </summary>
		/// <param name="provider">The provider.</param>
        public void Add(IDataProvider provider)
        {
            // SetKeyValue goes through the Id setter, which marks Id dirty, so the list must be
            // cleared after it. A null or DBNull result leaves Id unchanged.
            this.SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            this.isNew = false;
            this.isLoaded = true;
        }
        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            Save(db.DataProvider);
        }
        /// <summary>
        /// Saves the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Save(IDataProvider provider)
        {
            // isNew alone decides. A record created with new and given an existing Id still
            // inserts unless SetIsNew(false) is called first.
            if (this.isNew)
                this.Add(provider);
            else
                this.Update(provider);
        }
        /// <summary>
        /// Deletes the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <returns>int</returns>
        public int Delete(IDataProvider provider)
        {
            // Deletes by key only. The instance keeps its values and flags, so a later Save still
            // takes the Update path.
            int rowsAfected = repo.Delete(this.KeyValue(), provider);
            return rowsAfected;
        }

		/// <summary>
		/// Deletes records matching specified expression.
		/// </summary>
		/// <param name="expression">The expression.</param>
        public static int Delete(Expression<Func<ArchivedResultFunctionParameterValue, bool>> expression)
        {
            // Always uses the default connection, whatever database individual records were built
            // for.
            IRepository<ArchivedResultFunctionParameterValue> repo = GetRepo();
            return repo.DeleteMany(expression);
        }        
        public void Load(IDataReader rdr)
        {
            // This overload closes the reader after reading one row.
            Load(rdr, true);
        }
        public void Load(IDataReader rdr, bool closeReader)
        {
            // Reads only the next row. When there is none, isLoaded becomes false and isNew is
            // left unchanged.
            if (rdr.Read())
            {
                try 
                {
                    rdr.Load(this);                      
                    this.isNew=false;
                    this.isLoaded = true;
                } 
                catch 
                {
                    // On failure the record is marked not loaded and the exception rethrown. The
                    // throw skips the dispose below, so the reader stays open even when
                    // closeReader is true.
                    this.isLoaded = false;
                    throw;
                }
            }
            else
            {
                isLoaded = false;
            }
            if (closeReader)
                rdr.Dispose();
        }
		#endregion
    }
}
