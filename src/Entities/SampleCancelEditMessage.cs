/*
 * Two-valued enum: None is the default value 0, SameFullIdExists is 1.
 */
namespace DataAccess.Entities
{
	public enum SampleCancelEditMessage
	{
		None,
		SameFullIdExists
	}
}
