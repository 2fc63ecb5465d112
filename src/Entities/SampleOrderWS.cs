/*
 * Moves values between the wrapper and its SampleOrder. Init copies record columns into the
 * wrapper. Update writes them back, saves, reloads and syncs child results, while UpdateLite only
 * writes them back.
 */
using System.Collections.Generic;
using DataAccess.Entities;
using SubSonic.Query;
using SubSonic.DataProviders;
using SubSonic.Schema;
using System.Transactions;

namespace DataAccess.Entities
{
    public partial class SampleOrderWS
    {
		/// <summary>
		/// Assigns through the property setters, so when this runs after a save, any column that
		/// differs raises PropertyChanged.
		/// </summary>
		private void Init()
		{
			Id = Entity.Id;
			IdSample = Entity.IdSample;
			IdMethodic = Entity.IdMethodic;
			IdTaskMethodic = Entity.IdTaskMethodic;
			Status = Entity.Status;
			Reason = Entity.Reason;
			Comments = Entity.Comments;
			CreatedOn = Entity.CreatedOn;
			ModifiedOn = Entity.ModifiedOn;
			CreatedBy = Entity.CreatedBy;
			ModifiedBy = Entity.ModifiedBy;
			LisUserField = Entity.LisUserField;
		}
		
		/// <summary>
		/// The record is saved before Init re-reads it, so any value that differs after Save is
		/// copied back and announced; children linked to Entity are saved last.
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.IdSample = IdSample;
			Entity.IdMethodic = IdMethodic;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.Status = Status;
			Entity.Reason = Reason;
			Entity.Comments = Comments;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.LisUserField = LisUserField;
			
			Entity.Save();
			Init();
			UpdateFK();
		}
		
		/// <summary>
		/// Copies values onto Entity without saving, reloading or touching child results; saving is
		/// left to the caller.
		/// </summary>
		public void UpdateLite()
		{
			Entity.Id = Id;
			Entity.IdSample = IdSample;
			Entity.IdMethodic = IdMethodic;
			Entity.IdTaskMethodic = IdTaskMethodic;
			Entity.Status = Status;
			Entity.Reason = Reason;
			Entity.Comments = Comments;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.LisUserField = LisUserField;
			
		}
		

		
		/// <summary>
		/// Starts from a fresh SampleOrder, so the wrapper begins with that record's default
		/// values.
		/// </summary>
		public SampleOrderWS()
		{
			Entity = new SampleOrder();
			Init();}
		
		public IList<IColumn> Columns {
			get
			{
				return Entity.Columns;
			}
		}
		
		/// <summary>
		/// Falls back to the default object text only when Entity is null.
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
