/*
 * Extends the Sample entity with an in-memory list of SampleMethodic orders and two flags. It also
 * defines a validation payload and a cancellable event argument that carries a
 * SampleCancelEditMessage. SampleEx can start empty or be copied field by field from an existing
 * Sample. SampleValidateInfo bundles a sample's identifying fields with those event args, so a
 * handler can inspect the sample and cancel the edit.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using SubSonic;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Schema;
using System.Collections.Generic;

//жесткая привязка к схеме
namespace DataAccess.Entities{
public class SampleEx : Sample, ISampleWithOrders{
				public SampleEx()
				{
					Orders = new List<SampleMethodic>();				
				}
				/// <summary>
				/// Chains to the parameterless constructor first so Orders is a fresh empty list,
				/// then copies each column value from the given Sample; the source entity itself is
				/// not kept.
				/// </summary>
				public SampleEx(Sample entity):this() {
					Id = entity.Id;
		Prefix = entity.Prefix;
		Number = entity.Number;
		Suffix = entity.Suffix;
		IdBiomaterial = entity.IdBiomaterial;
		IdPatient = entity.IdPatient;
		SenderInfo = entity.SenderInfo;
		SenderOrganization = entity.SenderOrganization;
		SamplingDate = entity.SamplingDate;
		CreatedOn = entity.CreatedOn;
		ModifiedOn = entity.ModifiedOn;
		CreatedBy = entity.CreatedBy;
		ModifiedBy = entity.ModifiedBy;
       			}
			
		    public List<SampleMethodic> Orders { get; set; }
		    /// <summary>
		    /// Neither flag is changed anywhere in this class, so both start false until a caller
		    /// sets them.
		    /// </summary>
		    public bool OrdersInitiated { get; set; }
			public bool isLoaded
			{
				get;
				set;
			}
    }
	public class SampleValidateInfo
	{
		public string Prefix { get; private set; }
		public string Number { get; private set; }
		public string Suffix { get; private set; }
		public DateTime CreatedOn { get; private set; }
		public Int64 Id { get; private set; }
		/// <summary>
		/// Unlike the identifying fields, Args keeps a public setter, so the event args can be
		/// replaced after construction.
		/// </summary>
		public CancelMessageEventArgs Args { get; set; }

		public SampleValidateInfo(string Prefix, string Number, string Suffix, DateTime CreatedOn, Int64 id, CancelMessageEventArgs e)
		{
			this.Prefix = Prefix;
			this.Number = Number;
			this.Suffix = Suffix;
			this.CreatedOn = CreatedOn;
			this.Id = id;
			this.Args = e;
			this.Id = id;
		}

	}

	/// <summary>
	/// Inherits Cancel from CancelEventArgs, so one argument object lets a handler both veto the
	/// action and attach a message explaining why.
	/// </summary>
	public class CancelMessageEventArgs:System.ComponentModel.CancelEventArgs
	{
		public SampleCancelEditMessage Message {get;set;}
	}
}
