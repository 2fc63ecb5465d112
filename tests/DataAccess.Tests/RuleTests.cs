/*
 * Tests entity rules against the configured database: duplicate-sample validation, edit
 * cancellation, refused and forced sample deletes, patient deletes, patient info text, task status
 * and a task's methodic list. PlacedSample builds a sample that has a row in each dependent table,
 * and Counts reads those rows back, so the delete tests compare six counts. Each test creates its
 * own uniquely named rows and filters by their Ids, so rows left by earlier runs do not change the
 * results.
 */
using System;
using System.Data;
using System.Linq;
using DataAccess.Entities;
using Xunit;

namespace DataAccess.Tests
{
	/// <summary>
	/// Правила образцов и пациентов, помощники задания прибора.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// Задание прибора с одной методикой.
		/// </summary>
		private static DeviceTaskMethodic TaskMethodic(Methodic methodic)
		{
			// Every call makes a new task, so two calls with the same methodic give two different
			// tasks.
			var task = new DeviceTask { Name = Rows.Unique("T") };
			task.Save();
			var dtm = new DeviceTaskMethodic { IdTask = task.Id, IdMethodic = methodic.Id, Color = "#FF0000" };
			dtm.Save();
			return dtm;
		}

		/// <summary>
		/// Образец с заказом, поставленный на позицию задания, с результатом, его значением и параметром.
		/// </summary>
		private static SampleOrder PlacedSample(Methodic methodic)
		{
			var sample = Rows.Sample(Rows.Patient());
			var order = Rows.Order(sample, methodic);
			var dtm = TaskMethodic(methodic);
			// Putting the sample on position 1 of the task is what the refused-delete test expects
			// plain Delete to reject.
			new DeviceTaskMethodicPosition { IdTaskMethodic = dtm.Id, PositionNum = 1, IdSample = sample.Id, Color = "#00FF00" }.Save();
			var result = new SampleResult { IdOrder = order.Id, IdTaskMethodic = dtm.Id, IdTask = dtm.IdTask, ResultStatus = 1 };
			result.Save();
			// Значение результата помечено номером заказа, чтобы найти его и после удаления результата.
			new SampleResultSet { IdResult = result.Id, ResultValue = "R" + order.Id, IdTest = 1 }.Save();
			new ResultFunctionParameterValue { IdDeviceTaskMethodic = dtm.Id, IdSample = sample.Id, Value = "1", ResultFunctionParameterName = "Ct" }.Save();
			return order;
		}

		/// <summary>
		/// Строки образца заказа: позиции, результаты, значения результатов, параметры, заказы, сам образец.
		/// </summary>
		private static int[] Counts(SampleOrder order)
		{
			// Each count filters on a column of the counted row itself, not through a parent, so
			// the counts still work after the parent rows are deleted.
			var value = "R" + order.Id;
			return new[]
			{
				DeviceTaskMethodicPosition.Find(x => x.IdSample == order.IdSample).Count,
				SampleResult.Find(x => x.IdOrder == order.Id).Count,
				SampleResultSet.Find(x => x.ResultValue == value).Count,
				ResultFunctionParameterValue.Find(x => x.IdSample == order.IdSample).Count,
				SampleOrder.Find(x => x.IdSample == order.IdSample).Count,
				Sample.Find(x => x.Id == order.IdSample).Count,
			};
		}

		[Fact]
		public void ValidateReportsDuplicateSample()
		{
			var first = Rows.Sample(null);
			// The second sample is never saved, so the handler's Id check excludes only the first
			// sample when the first validates itself.
			var second = new Sample { Prefix = first.Prefix, Number = first.Number };
			// Обработчик отказывает, если другой образец уже носит этот номер.
			Action<SampleValidateInfo> handler = info => info.Args.Cancel = Sample.Exists(x => x.Prefix == info.Prefix && x.Number == info.Number && x.Id != info.Id);
			first.OnValidate += handler;
			second.OnValidate += handler;

			// Validate returns the refusal text instead of throwing, and IsError records that it
			// failed.
			Assert.Equal("Образец T" + first.Number + " уже существует", second.Validate());
			Assert.True(second.IsError);
			// The first sample excludes itself through x.Id != info.Id, no other row shares its
			// generated number, so Validate returns null.
			Assert.Null(first.Validate());
			Assert.False(first.IsError);
		}

		[Fact]
		public void CancelEditRestoresOldValues()
		{
			var patient = Rows.Patient();
			var sample = Rows.Sample(patient);
			var number = sample.Number;
			var sampling = sample.SamplingDate;
			var biomaterial = sample.IdBiomaterial;
			sample.BeginEdit();
			sample.Prefix = "X";
			sample.Number = "changed";
			sample.Suffix = "-9";
			sample.SamplingDate = sampling.AddDays(-3);
			sample.IdBiomaterial = biomaterial + 77;
			// Replacing Patient is expected to be undone too, which is checked through IdPatient
			// below.
			sample.Patient = Rows.Patient();
			sample.CancelEdit();

			Assert.Equal("T", sample.Prefix);
			Assert.Equal(number, sample.Number);
			// Rows.Sample never sets Suffix, and the restored value is expected to be an empty
			// string, not null.
			Assert.Equal("", sample.Suffix);
			Assert.Equal(sampling, sample.SamplingDate);
			Assert.Equal(biomaterial, sample.IdBiomaterial);
			Assert.Equal(patient.Id, sample.IdPatient);
		}

		[Fact]
		public void DeleteOfSampleOnTaskIsRefused()
		{
			var order = PlacedSample(Rows.Methodic());
			var sample = Sample.SingleOrDefault(x => x.Id == order.IdSample);

			// Plain Delete must throw before it removes anything, so all six counts stay at 1.
			var e = Assert.Throws<ConstraintException>(() => sample.Delete());
			Assert.Equal("Образец используется в задании прибора", e.Message);
			Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Counts(order));
		}

		[Fact]
		public void ForcedDeleteRemovesSampleWithChildren()
		{
			var methodic = Rows.Methodic();
			var order = PlacedSample(methodic);
			// A second placed sample on the same methodic checks that the forced delete touches
			// only the rows of its own sample.
			var other = PlacedSample(methodic);

			// Delete(true) removes the sample despite its task position, together with its
			// positions, results, result values, parameters and orders.
			Sample.SingleOrDefault(x => x.Id == order.IdSample).Delete(true);

			Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, Counts(order));
			Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Counts(other));
		}

		[Fact]
		public void PatientDeleteRemovesItsSamples()
		{
			var methodic = Rows.Methodic();
			var patient = Rows.Patient();
			var first = Rows.Sample(patient);
			Rows.Order(first, methodic);
			// This second sample of the same patient has no orders, and it must go as well.
			Rows.Sample(patient);
			// The sample of another patient must survive.
			var otherSample = Rows.Sample(Rows.Patient());

			patient.Delete();

			Assert.False(Patient.Exists(x => x.Id == patient.Id));
			Assert.Empty(Sample.Find(x => x.IdPatient == patient.Id));
			Assert.Empty(SampleOrder.Find(x => x.IdSample == first.Id));
			Assert.True(Sample.Exists(x => x.Id == otherSample.Id));
		}

		[Fact]
		public void FullInfoJoinsPresentParts()
		{
			var patient = new Patient { Info = "Иванов", AdditionalInfo = "палата 3", ExternalId = "A12" };

			// Parts are joined with ", " and the external id gets an "id=" prefix; the next lines
			// show that null or empty parts are skipped.
			Assert.Equal("Иванов, палата 3, id=A12", patient.FullInfo);
			Assert.Equal("id=A12", Patient.BuildFullInfo(null, "", "A12"));
			Assert.Equal("Иванов, палата 3", Patient.BuildFullInfo("Иванов", "палата 3", null));
			// With every part missing the result is an empty string, not null.
			Assert.Equal("", Patient.BuildFullInfo(null, null, null));
		}

		[Fact]
		public void CanBeCalculatedAcceptsStatusOneAndFour()
		{
			Assert.True(new DeviceTask { Status = 1 }.CanBeCalculated);
			Assert.True(new DeviceTask { Status = 4 }.CanBeCalculated);
			Assert.False(new DeviceTask { Status = 2 }.CanBeCalculated);
		}

		[Fact]
		public void TaskMethodicsListsOnlyTheTasksMethodics()
		{
			var methodic = Rows.Methodic();
			var first = TaskMethodic(methodic);
			var second = new DeviceTaskMethodic { IdTask = first.IdTask, IdMethodic = Rows.Methodic().Id, Color = "#0000FF" };
			second.Save();
			// This is a task for the same methodic, but a different one; its row must not appear
			// in the first task's list.
			TaskMethodic(methodic);

			var task = DeviceTask.SingleOrDefault(x => x.Id == first.IdTask);

			// Sorting makes the check independent of the order that TaskMethodics returns, and the
			// expected array relies on the row saved earlier having the smaller Id.
			Assert.Equal(new[] { first.Id, second.Id }, task.TaskMethodics.Select(x => x.Id).OrderBy(x => x));
		}
	}
}
