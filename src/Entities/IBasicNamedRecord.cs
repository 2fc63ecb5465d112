using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Interface for basic name records
	/// </summary>
	public interface IBasicNamedRecord : IBasicRecord
	{
		/// <summary>
		/// Property Name contains name
		/// </summary>
		string Name { get; set; }
	}
}
