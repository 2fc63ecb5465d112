/*
 * Moves SampleResult columns between record and wrapper. Init reads them in. Update writes them
 * out, saves, reloads and syncs child result sets, while UpdateLite only writes them out.
 */
using System.Collections.Generic;
using DataAccess.Entities;
using SubSonic.Query;
using SubSonic.DataProviders;
using SubSonic.Schema;
using System.Transactions;

namespace DataAccess.Entities
{
    public partial class SampleResultWS
    {
		/// <summary>
		/// Assigns through the setters, so a reload after saving announces each changed column.
		/// </summary>
		private void Init()
		{
			Id = Entity.Id;
			IdOrder = Entity.IdOrder;
			IdTaskMethodic = Entity.IdTaskMethodic;
			IdTask = Entity.IdTask;
			ResultStatus = Entity.ResultStatus;
			CreatedOn = Entity.CreatedOn;
			ModifiedOn = Entity.ModifiedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedBy = Entity.ModifiedBy;
			PrintsCount = Entity.PrintsCount;
		}
		
		/// <summary>
		/// Because saving comes before UpdateFK, the result is written before its added sets are
		/// linked to it and saved.
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.IdOrder = IdOrder;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
			Entity.ResultStatus = ResultStatus;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.PrintsCount = PrintsCount;
			
			Entity.Save();
			Init();
			UpdateFK();
		}
		
		/// <summary>
		/// Does not save, reload or sync children; saving is left to the caller.
		/// </summary>
		public void UpdateLite()
		{
			Entity.Id = Id;
			Entity.IdOrder = IdOrder;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.IdTask = IdTask;
			Entity.ResultStatus = ResultStatus;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.PrintsCount = PrintsCount;
			
		}
		

		
		/// <summary>
		/// Starts from a new SampleResult's default values.
		/// </summary>
		public SampleResultWS()
		{
			Entity = new SampleResult();
			Init();}
		
		public IList<IColumn> Columns {
			get
			{
				return Entity.Columns;
			}
		}
		
		/// <summary>
		/// Returns the base text only when Entity is null.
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
