/*
 * Wraps a ResultFunctionParameter record in an object that raises PropertyChanged. The
 * constructors copy the record's columns into local properties through Init, and each setter
 * raises PropertyChanged only when the value really changes. Update writes the properties back,
 * saves the record, re-reads it and then persists edits to the child lists. Two child collections
 * are wrapped in ChangesCollection objects on first access, and UpdateFK later deletes their
 * removed items and saves their added items with the parent link set. The related
 * ResultCalculationFunction is cached, and it is loaded from the record only when its id is not
 * -1.
 */
using System.ComponentModel;
using System;
namespace DataAccess.Entities
{

    public  class ResultFunctionParameterWS : INotifyPropertyChanged
    {
		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged with the given property name, and does nothing when no handler is
		/// attached.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
		    if (PropertyChanged != null)
		        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
		/// <summary>
		/// Each change-tracking wrapper stays null until its property is first read; UpdateFK skips
		/// a null one, so a list that was never touched causes no database work.
		/// </summary>
		ChangesCollection<MatrixClauseColumnThreasholdValue> MatrixClauseColumnThreasholdValuesList = null;
		ChangesCollection<MatrixSource> MatrixSourcesList = null;
		/// <summary>
		/// Cached related object; setting IdResultCalculationFunction directly does not clear it,
		/// so the getter keeps returning the previously cached object after such a change.
		/// </summary>
		ResultCalculationFunction resultCalculationFunctionValue = null;

		#region FIELDS

		long idValue;
		/// <summary>
		/// Every property setter below follows this pattern: it stores and notifies only when the
		/// new value differs, so assigning the same value again raises no event.
		/// </summary>
		public long Id
		{
			get { return idValue; }
			set 
			{
			    if (!(idValue == value))
			    {
			        idValue = value; 
			        OnPropertyChanged("Id");
			    }
			}
		}

		string designationValue;
		public string Designation
		{
			get { return designationValue; }
			set 
			{
			    if (designationValue != value)
			    {
			        designationValue = value; 
			        OnPropertyChanged("Designation");
			    }
			}
		}

		int typeValue;
		public int Type
		{
			get { return typeValue; }
			set 
			{
			    if (!(typeValue == value))
			    {
			        typeValue = value; 
			        OnPropertyChanged("Type");
			    }
			}
		}

		long idResultCalculationFunctionValue;
		public long IdResultCalculationFunction
		{
			get { return idResultCalculationFunctionValue; }
			set 
			{
			    if (!(idResultCalculationFunctionValue == value))
			    {
			        idResultCalculationFunctionValue = value; 
			        OnPropertyChanged("IdResultCalculationFunction");
			    }
			}
		}

		int isForEachPointValue;
		public int IsForEachPoint
		{
			get { return isForEachPointValue; }
			set 
			{
			    if (!(isForEachPointValue == value))
			    {
			        isForEachPointValue = value; 
			        OnPropertyChanged("IsForEachPoint");
			    }
			}
		}

		int isForEachChannelValue;
		public int IsForEachChannel
		{
			get { return isForEachChannelValue; }
			set 
			{
			    if (!(isForEachChannelValue == value))
			    {
			        isForEachChannelValue = value; 
			        OnPropertyChanged("IsForEachChannel");
			    }
			}
		}

		int isForEachSampleValue;
		public int IsForEachSample
		{
			get { return isForEachSampleValue; }
			set 
			{
			    if (!(isForEachSampleValue == value))
			    {
			        isForEachSampleValue = value; 
			        OnPropertyChanged("IsForEachSample");
			    }
			}
		}

		DateTime createdOnValue;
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

		DateTime modifiedOnValue;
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

		string createdByValue;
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

		string modifiedByValue;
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

		string nameValue;
		public string Name
		{
			get { return nameValue; }
			set 
			{
			    if (nameValue != value)
			    {
			        nameValue = value; 
			        OnPropertyChanged("Name");
			    }
			}
		}

		int isShowWithResultsValue;
		public int IsShowWithResults
		{
			get { return isShowWithResultsValue; }
			set 
			{
			    if (!(isShowWithResultsValue == value))
			    {
			        isShowWithResultsValue = value; 
			        OnPropertyChanged("IsShowWithResults");
			    }
			}
		}

  		#endregion

		/// <summary>
		/// Underlying record; the setter is private, so a wrapper stays bound to the record it was
		/// constructed with.
		/// </summary>
		ResultFunctionParameter _entity;
		public ResultFunctionParameter Entity
		{
			get {return _entity; }
			private set { _entity = value; }
		}

		/// <summary>
		/// The given record must not be null, because Init reads from it at once.
		/// </summary>
		public ResultFunctionParameterWS(ResultFunctionParameter entity)
		{
		    Entity = entity;
		    Init();
		}

		/// <summary>
		/// Copies every column from the record into the properties; it runs at construction and
		/// again after each save, and raises PropertyChanged only for values that differ.
		/// </summary>
		void Init()
		{
			Id = Entity.Id;
			Designation = Entity.Designation;
			Type = Entity.Type;
			IdResultCalculationFunction = Entity.IdResultCalculationFunction;
			IsForEachPoint = Entity.IsForEachPoint;
			IsForEachChannel = Entity.IsForEachChannel;
			IsForEachSample = Entity.IsForEachSample;
			CreatedOn = Entity.CreatedOn;
			ModifiedOn = Entity.ModifiedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedBy = Entity.ModifiedBy;
			Name = Entity.Name;
			IsShowWithResults = Entity.IsShowWithResults;
		}

		/// <summary>
		/// Full write path: push the properties into the record, save it, reload the properties
		/// from it, then persist the child-list edits.
		/// </summary>
		public void Update()
		{
			
			Entity.Id = Id;
			Entity.Designation = Designation;
			Entity.Type = Type;
			Entity.IdResultCalculationFunction = IdResultCalculationFunction;
			Entity.IsForEachPoint = IsForEachPoint;
			Entity.IsForEachChannel = IsForEachChannel;
			Entity.IsForEachSample = IsForEachSample;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.Name = Name;
			Entity.IsShowWithResults = IsShowWithResults;
			
			Entity.Save();
			// Re-reading after Save makes any value the save sets on the record show up in the
			// wrapper's properties.
			Init();
			
			// Runs after Save, so the added children are linked to a record that has already been
			// written.
			UpdateFK();
		}

		/// <summary>
		/// Copies the properties into the record without saving it, without re-reading it and
		/// without touching the child lists; the caller must save the record, and pending
		/// collection edits stay pending.
		/// </summary>
		public void UpdateLite()
		{
			
			Entity.Id = Id;
			Entity.Designation = Designation;
			Entity.Type = Type;
			Entity.IdResultCalculationFunction = IdResultCalculationFunction;
			Entity.IsForEachPoint = IsForEachPoint;
			Entity.IsForEachChannel = IsForEachChannel;
			Entity.IsForEachSample = IsForEachSample;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.Name = Name;
			Entity.IsShowWithResults = IsShowWithResults;
			
			
		}
		/// <summary>
		/// Wraps a new, empty record.
		/// </summary>
		public ResultFunctionParameterWS() 
		{ 
			Entity = new ResultFunctionParameter(); 
			Init(); 
		}

		/// <summary>
		/// Passes the record's schema column list through unchanged.
		/// </summary>
		public System.Collections.Generic.IList<global::SubSonic.Schema.IColumn> Columns  { get { return Entity.Columns; } }

		public override string ToString()
		{
			// Falls back to the object's default text when no record is bound.
			if (Entity != null) { return Entity.ToString(); } else return base.ToString();
		}

		/// <summary>
		/// Created once from the record's list and returned on every later read, so additions and
		/// removals made through it build up until the next Update.
		/// </summary>
		public System.Collections.Generic.ICollection<MatrixClauseColumnThreasholdValue> MatrixClauseColumnThreasholdValues
		{
			get
			{
				if (MatrixClauseColumnThreasholdValuesList == null)
				{
					MatrixClauseColumnThreasholdValuesList = new ChangesCollection<MatrixClauseColumnThreasholdValue>(Entity.MatrixClauseColumnThreasholdValues);
				}
				return MatrixClauseColumnThreasholdValuesList;
			}
		}

		public System.Collections.Generic.ICollection<MatrixSource> MatrixSources
		{
			get
			{
				if (MatrixSourcesList == null)
				{
					MatrixSourcesList = new ChangesCollection<MatrixSource>(Entity.MatrixSources);
				}
				return MatrixSourcesList;
			}
		}

		/// <summary>
		/// -1 means there is no related object: the getter loads from the record only when the id
		/// is not -1, and assigning null writes -1. For example, assigning an object whose Id is 42
		/// sets IdResultCalculationFunction to 42 and caches that object; assigning null sets -1,
		/// and the getter then returns null without loading.
		/// </summary>
		public ResultCalculationFunction ResultCalculationFunction
		{
			get
			{
				if (resultCalculationFunctionValue == null && IdResultCalculationFunction != -1)
				{
					resultCalculationFunctionValue = Entity.ResultCalculationFunction;
				}
				return resultCalculationFunctionValue;
			}
			set
			{				
				if (value == null)
				{
					IdResultCalculationFunction = -1;
					resultCalculationFunctionValue = null;
				}
				else
				{
					IdResultCalculationFunction = value.Id;
					resultCalculationFunctionValue = value;
				}
			}
		}

		/// <summary>
		/// Applies the tracked edits: removed items are deleted first, then each added item gets
		/// this record as its ResultFunctionParameter and is saved. Items that were neither added
		/// nor removed are not touched here.
		/// </summary>
		void UpdateFK()
		{
			if (MatrixClauseColumnThreasholdValuesList != null)
			{
			    foreach (MatrixClauseColumnThreasholdValue item in MatrixClauseColumnThreasholdValuesList.RemovedList)
			    {
			        item.Delete();
			    }
			    foreach (MatrixClauseColumnThreasholdValue item in MatrixClauseColumnThreasholdValuesList.AddedList)
			    {
			        item.ResultFunctionParameter = Entity;
			        item.Save();
			    }
			}
			if (MatrixSourcesList != null)
			{
			    foreach (MatrixSource item in MatrixSourcesList.RemovedList)
			    {
			        item.Delete();
			    }
			    foreach (MatrixSource item in MatrixSourcesList.AddedList)
			    {
			        item.ResultFunctionParameter = Entity;
			        item.Save();
			    }
			}
		}

    }
}
