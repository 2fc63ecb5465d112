using System.Configuration;
using System.Runtime.CompilerServices;
using DataAccess.Entities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataAccess.Tests
{
	/// <summary>
	/// То же, что делает программа при запуске: строка подключения из RotorCS и имя пользователя.
	/// </summary>
	internal static class Startup
	{
		[ModuleInitializer]
		internal static void Init()
		{
			ROTOR_DB_dboDB.ConnectionString = ConfigurationManager.ConnectionStrings["RotorCS"].ConnectionString;
			DataAccess.Environment.UserInfo = "tester";
		}
	}
}
