/*
 * Contract for a result row: result and test ids, optional enum id, integer error flag, message
 * and text value.
 */
using System;

namespace DataAccess.Entities
{
	public interface IResultSetEntity
	{
		long IdResult { get; set; }
		long IdTest { get; set; }
		Nullable<long> IdEnum { get; set; }
		int IsError { get; set; }
		string ErrorMessage { get; set; }
		string ResultValue { get; set; }
	}
}
