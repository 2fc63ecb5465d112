using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
    /// Interface for basic records
	/// </summary>
	public interface IBasicRecord : IActiveRecord
	{
		/// <summary>
		/// Property Id contains identification number in database.
		/// </summary>
		long Id { get; set; }
	}
}
