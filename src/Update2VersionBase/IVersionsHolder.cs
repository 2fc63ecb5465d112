namespace Update2VersionBase
{
	/// <summary>
	/// Запись о версии базы данных, до которой она обновлена.
	/// </summary>
	public interface IVersionsHolder
	{
	}
}
