namespace DataAccess.Entities
{
	/// <summary>
	/// Interface for basic name & description records
	/// </summary>
	public interface IBasicNameDescriptionRecord: IBasicNamedRecord
	{
		/// <summary>
		/// Property Description contains description
		/// </summary>
		string Description { get; set; }
	}
}
