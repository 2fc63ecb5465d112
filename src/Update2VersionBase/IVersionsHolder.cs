namespace Update2VersionBase
{
	/// <summary>
	/// Запись о версии базы данных, до которой она обновлена.
	/// </summary>
	public interface IVersionsHolder
	{
		/// <summary>
		/// Номер версии.
		/// </summary>
		string Version { get; set; }

		/// <summary>
		/// Описание обновления.
		/// </summary>
		string Comments { get; set; }

		/// <summary>
		/// Вид обновления.
		/// </summary>
		int UpdateType { get; set; }
	}
}
