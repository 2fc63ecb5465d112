using System;
using System.Configuration;
using DataAccess.Entities;
using DataAccess.Providers;

namespace Example
{
	/// <summary>
	/// Пример: запуск как у настольной программы, затем одна цепочка записей через библиотеку.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			// То же, что программа делает при запуске: строка подключения RotorCS и пользователь.
			ROTOR_DB_dboDB.ConnectionString = ConfigurationManager.ConnectionStrings["RotorCS"].ConnectionString;
			DataAccess.Environment.UserInfo = System.Environment.UserName;

			var group = new MethodicGroup { Name = "ПЦР-диагностика" };
			group.Save();

			var methodic = new Methodic { Name = "Определение ДНК HPV", ShortName = "HPV", Code = "HPV-01", IdGroup = group.Id, Status = (int)DataAccess.Enums.MethodicStatus.Active };
			methodic.Save();
			// Ключ таблицы тестов не генерируется базой: его задаёт программа.
			var test = new Test { Id = methodic.Id * 100 + 1, Name = "HPV 16", Designation = "16", IdMethodic = methodic.Id };
			test.Save();

			var patient = new Patient { Info = "Иванов И. И.", ExternalId = "P-" + methodic.Id, Sex = (int)DataAccess.Enums.Sex.Male };
			patient.Save();
			var sample = new Sample { Prefix = "A", Number = methodic.Id.ToString(), IdPatient = patient.Id, SenderOrganization = "Лаборатория", SamplingDate = DateTime.Today };
			sample.Save();
			var order = new SampleOrder { IdSample = sample.Id, IdMethodic = methodic.Id, Status = (int)DataAccess.Enums.OrderStatus.New };
			order.Save();

			Console.WriteLine("Группа {0}: {1}", group.Id, group.Name);
			Console.WriteLine("Методика {0}: {1}, тестов: {2}", methodic.Id, methodic.ShortName, System.Linq.Queryable.Count(methodic.Tests));
			Console.WriteLine("Пациент {0}: {1}", patient.Id, patient.FullInfo);

			// Методики образца — через поставщик элементов, как их показывает таблица программы.
			var provider = new SampleMethodicsProvider { SampleId = sample.Id };
			Console.WriteLine("Образец {0}, заявок: {1}", sample.FullId, provider.FetchCount());
			foreach (var item in provider.FetchAll())
				Console.WriteLine("  заявка {0}: {1} ({2}), статус заявки {3}", item.Id, item.ShortName, item.Code, item.OrderStatus);
		}
	}
}
