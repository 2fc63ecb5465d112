/*
 * Copies SampleResultSet columns between record and wrapper. Init reads them in. Update writes
 * them out, saves, reloads and calls UpdateFK, while UpdateLite only writes them out.
 */
using System.Collections.Generic;
using DataAccess.Entities;
using SubSonic.Query;
using SubSonic.DataProviders;
using SubSonic.Schema;
using System.Transactions;

namespace DataAccess.Entities
{
    public partial class SampleResultSetWS
    {
		/// <summary>
		/// Writes through the setters, so after a save any column that changed raises
		/// PropertyChanged.
		/// </summary>
		private void Init()
		{
			Id = Entity.Id;
			IdResult = Entity.IdResult;
			ResultValue = Entity.ResultValue;
			IsError = Entity.IsError;
			ErrorMessage = Entity.ErrorMessage;
			CreatedOn = Entity.CreatedOn;
			ModifiedOn = Entity.ModifiedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedBy = Entity.ModifiedBy;
			IdTest = Entity.IdTest;
			IdEnum = Entity.IdEnum;
		}
		
		/// <summary>
		/// Saving comes before Init, so values altered by the save are copied back into the
		/// wrapper.
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.IdResult = IdResult;
			Entity.ResultValue = ResultValue;
			Entity.IsError = IsError;
			Entity.ErrorMessage = ErrorMessage;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.IdTest = IdTest;
			Entity.IdEnum = IdEnum;
			
			Entity.Save();
			Init();
			UpdateFK();
		}
		
		/// <summary>
		/// Leaves the record unsaved; persisting it is up to the caller.
		/// </summary>
		public void UpdateLite()
		{
			Entity.Id = Id;
			Entity.IdResult = IdResult;
			Entity.ResultValue = ResultValue;
			Entity.IsError = IsError;
			Entity.ErrorMessage = ErrorMessage;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.IdTest = IdTest;
			Entity.IdEnum = IdEnum;
			
		}
		

		
		/// <summary>
		/// A new SampleResultSet supplies the starting values.
		/// </summary>
		public SampleResultSetWS()
		{
			Entity = new SampleResultSet();
			Init();}
		
		public IList<IColumn> Columns {
			get
			{
				return Entity.Columns;
			}
		}
		
		/// <summary>
		/// Returns the base text only when no record is held.
		/// </summary>
		public override string ToString()
		{
			if (Entity != null)
			{
				return Entity.ToString();
			}
			
			return base.ToString();
		}
		
    }
}
