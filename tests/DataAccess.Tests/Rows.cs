/*
 * Builds and saves minimal rows that many tests share, filling required columns with unique text
 * so that repeated runs against the same database do not collide. Methodic saves its group first
 * and links to the group's Id. Sample may link a patient or none. Order joins an already saved
 * sample and methodic, so callers create those first. Tables whose key the caller sets take it
 * from NewId.
 */
using System;
using System.Threading;
using DataAccess.Entities;

namespace DataAccess.Tests
{
	/// <summary>
	/// Строки, которые нужны многим тестам; обязательные столбцы заполнены, номера уникальны.
	/// </summary>
	internal static class Rows
	{
		/// <summary>
		/// This counter is shared by every Unique call and is raised atomically, so two calls
		/// within the same tick still give different text.
		/// </summary>
		private static int counter;

		// Ключи таблиц, где их задаёт вызывающий: один счётчик на все тесты, от времени запуска.
		private static long lastId = DateTime.UtcNow.Ticks / 10000 % 1000000000000L;

		/// <summary>
		/// Each call returns the next number after the start-time seed; for example, a seed of
		/// 123456789012 gives 123456789013 on the first call.
		/// </summary>
		internal static long NewId()
		{
			return Interlocked.Increment(ref lastId);
		}

		internal static string Unique(string prefix)
		{
			// Six digits of the local ticks plus the counter; for example, prefix "G", ticks
			// ending in 482913 and counter 7 give "G482913-7".
			return prefix + DateTime.Now.Ticks % 1000000 + "-" + Interlocked.Increment(ref counter);
		}

		internal static Methodic Methodic()
		{
			var group = new MethodicGroup { Name = Unique("G") };
			group.Save();
			var methodic = new Methodic { Name = Unique("M"), ShortName = Unique("S"), Code = Unique("C"), IdGroup = group.Id };
			methodic.Save();
			return methodic;
		}

		internal static Patient Patient()
		{
			var patient = new Patient { Info = Unique("P"), ExternalId = Unique("E") };
			patient.Save();
			return patient;
		}

		internal static Sample Sample(Patient patient)
		{
			var sample = new Sample { Prefix = "T", Number = Unique("N"), IdPatient = patient == null ? (long?)null : patient.Id, SenderOrganization = "Лаборатория", SamplingDate = DateTime.Today };
			sample.Save();
			return sample;
		}

		internal static SampleOrder Order(Sample sample, Methodic methodic)
		{
			var order = new SampleOrder { IdSample = sample.Id, IdMethodic = methodic.Id };
			order.Save();
			return order;
		}
	}
}
