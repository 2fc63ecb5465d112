/*
 * Checks that the report, task, result and statistics views return the rows each test builds,
 * joined to the right patient, biomaterial, methodic, task, reagent series and device. The helpers
 * build the chain the views join through: a biomaterial with a caller-set key, a methodic with a
 * compatibility, and a task on a device and model with a reagent series. Tests query the views by
 * the Ids of their own rows. They also check rows that must be left out, such as a waiting order
 * or a patient whose only result has another status.
 */
using System;
using System.Linq;
using DataAccess.Entities;
using Xunit;

namespace DataAccess.Tests
{
	/// <summary>
	/// Представления отчётов и статистики читают строки, сделанные тестом.
	/// </summary>
	public class ViewTests
	{
		private static Biomaterial Biomaterial()
		{
			// The biomaterial key is set by the caller, so it takes a fresh NewId value.
			var biomaterial = new Biomaterial { Id = Rows.NewId(), Name = Rows.Unique("Кровь"), Designation = "b" };
			biomaterial.Save();
			return biomaterial;
		}

		/// <summary>
		/// Методика с группой и совместимостью (их соединяет список результатов).
		/// </summary>
		private static Methodic Methodic()
		{
			var compatibility = new MethodicCompatibility { Name = Rows.Unique("K") };
			compatibility.Save();
			var methodic = Rows.Methodic();
			// The methodic is saved twice: first by Rows.Methodic with its group, then again to
			// store the compatibility link.
			methodic.IdCompatibility = compatibility.Id;
			methodic.Save();
			return methodic;
		}

		/// <summary>
		/// Задание на приборе с методикой и серией реагентов.
		/// </summary>
		private static DeviceTaskMethodic TaskMethodic(Methodic methodic)
		{
			// The model and device give the task an IdDevice, which statisticsbyposition returns
			// as DeviceId.
			var model = new DeviceModel { Name = Rows.Unique("Модель"), DLLPath = "d.dll" };
			model.Save();
			var device = new Device { Name = Rows.Unique("Прибор"), IdModel = model.Id };
			device.Save();
			var task = new DeviceTask { Name = Rows.Unique("T"), IdDevice = device.Id, IdDeviceModel = model.Id, Status = 1 };
			task.Save();
			// The series expires a year ahead, and ResultList reports its Serie text for results
			// on this task methodic.
			var serie = new ReagentSerie { IdMethodic = methodic.Id, Serie = Rows.Unique("S"), ExpirationOn = DateTime.Today.AddYears(1) };
			serie.Save();
			var dtm = new DeviceTaskMethodic { IdTask = task.Id, IdMethodic = methodic.Id, IdSerie = serie.Id, Color = "#FF0000" };
			dtm.Save();
			return dtm;
		}

		private static Sample Sample(Patient patient, Biomaterial biomaterial)
		{
			// Rows.Sample has already saved the row, so the biomaterial link needs a second save.
			var sample = Rows.Sample(patient);
			sample.IdBiomaterial = biomaterial.Id;
			sample.Save();
			return sample;
		}

		[Fact]
		public void SampleViewsShowPatientBiomaterialAndOrders()
		{
			var biomaterial = Biomaterial();
			var patient = Rows.Patient();
			var sample = Sample(patient, biomaterial);
			// This sample has no patient and no orders; Sample_Patient still lists it with an
			// empty PatientFullInfo.
			var alone = Sample(null, biomaterial);
			var first = Methodic();
			var second = Methodic();
			Rows.Order(sample, first);
			Rows.Order(sample, second);

			var withPatient = Sample_Patient.Find(x => x.Id == sample.Id).Single();
			Assert.Equal(sample.Number, withPatient.Number);
			Assert.Equal(biomaterial.Name, withPatient.BiomaterialName);
			Assert.Equal(patient.FullInfo, withPatient.PatientFullInfo);
			var withoutPatient = Sample_Patient.Find(x => x.Id == alone.Id).Single();
			Assert.Null(withoutPatient.IdPatient);
			Assert.Equal("", withoutPatient.PatientFullInfo);

			// One report row per order of the sample; sorting by mid matches first and second only
			// if the methodic created first has the smaller Id.
			var report = ReportBySample.Find(x => x.sid == sample.Id).OrderBy(x => x.mid).ToList();
			Assert.Equal(new[] { first.Id, second.Id }, report.Select(x => x.mid));
			Assert.Equal(new[] { first.Name, second.Name }, report.Select(x => x.methodicName));
			Assert.All(report, x => Assert.Equal(patient.Info, x.PatientInfo));
			Assert.All(report, x => Assert.Equal(patient.Id, x.IdPatientA));
			Assert.All(report, x => Assert.Equal(biomaterial.Name, x.BiomaterialName));
			Assert.Empty(ReportBySample.Find(x => x.sid == alone.Id));
		}

		[Fact]
		public void TaskViewsShowOrdersAndResultsOfTheTask()
		{
			var biomaterial = Biomaterial();
			var patient = Rows.Patient();
			var sample = Sample(patient, biomaterial);
			var methodic = Methodic();
			var dtm = TaskMethodic(methodic);
			var placed = Rows.Order(sample, methodic);
			// Only the order linked to a task methodic is expected in SampleOrder_ByTask, and
			// waiting keeps no link.
			placed.IdTaskMethodic = dtm.Id;
			placed.Save();
			var waiting = Rows.Order(sample, Methodic());
			// PrintsCount 2 is read back through DeviceTasksWithResult.
			var result = new SampleResult { IdOrder = placed.Id, IdTaskMethodic = dtm.Id, IdTask = dtm.IdTask, ResultStatus = 1, PrintsCount = 2 };
			result.Save();
			// The Name of this test becomes the result name that ResultList shows.
			var test = new Test { Id = Rows.NewId(), Name = Rows.Unique("Тест"), Designation = "t", IdMethodic = methodic.Id };
			test.Save();
			new SampleResultSet { IdResult = result.Id, ResultValue = "положительно", IdTest = test.Id }.Save();
			// Результат другого статуса в представления «с результатом» не попадает.
			var other = Rows.Patient();
			var otherOrder = Rows.Order(Sample(other, biomaterial), methodic);
			// A status-0 result on the same task: SampleResult_ByTask still lists it, but
			// PatientsWithResult must leave out the other patient.
			new SampleResult { IdOrder = otherOrder.Id, IdTaskMethodic = dtm.Id, IdTask = dtm.IdTask, ResultStatus = 0 }.Save();

			var orders = SampleOrder_ByTask.Find(x => x.IdSample == sample.Id);
			Assert.Equal(new[] { placed.Id }, orders.Select(x => x.Id));
			Assert.Equal(dtm.IdTask, orders[0].IdTask);
			Assert.Empty(SampleOrder_ByTask.Find(x => x.Id == waiting.Id));

			var byTask = SampleResult_ByTask.Find(x => x.IdTask == dtm.IdTask).OrderBy(x => x.Id).ToList();
			// The two rows are the status-1 and status-0 results; sorting by Id puts result first,
			// because it was saved first.
			Assert.Equal(2, byTask.Count);
			Assert.Equal(result.Id, byTask[0].Id);
			Assert.Equal(sample.Number, byTask[0].Number);
			Assert.Equal(methodic.Name, byTask[0].MethodicName);
			Assert.Equal(sample.Id, byTask[0].IdSample);

			var tasks = DeviceTasksWithResult.Find(x => x.Id == dtm.IdTask);
			Assert.Equal(2, tasks.Single().PrintsCount);
			// "tester" is the user name that Startup.Init sets.
			Assert.Equal("tester", tasks[0].ResultCreatedBy);
			// Limiting All to the two patients keeps rows from other tests out; only the patient
			// with the status-1 result is expected.
			Assert.Equal(new[] { patient.Id }, PatientsWithResult.All().Where(x => x.Id == patient.Id || x.Id == other.Id).ToList().Select(x => x.Id));

			var list = ResultList.Find(x => x.SampleId == sample.Id).Single();
			Assert.Equal(result.Id, list.SampleResultId);
			Assert.Equal("положительно", list.SampleResultSetResultValue);
			Assert.Equal(test.Name, list.SampleResultSetResultName);
			Assert.Equal(patient.Id, list.PatientId);
			Assert.Equal(biomaterial.Name, list.BiomaterialName);
			Assert.Equal(methodic.Name, list.MethodicName);
			// The series is loaded again through dtm.IdSerie so that its Serie text can be
			// compared.
			Assert.Equal(ReagentSerie.SingleOrDefault(x => x.Id == dtm.IdSerie).Serie, list.ReagentSerie);
		}

		[Fact]
		public void StatisticsShowSampleAndReagentPositions()
		{
			var methodic = Methodic();
			var dtm = TaskMethodic(methodic);
			// One reaction mix for the methodic, so mixcount is expected to be 1 on every position
			// row.
			new ReactionMix { Id = Rows.NewId(), Name = "Смесь", Designation = "m", IdMethodic = methodic.Id }.Save();
			var sample = Rows.Sample(Rows.Patient());
			var order = Rows.Order(sample, methodic);
			order.IdTaskMethodic = dtm.Id;
			order.Save();
			new SampleResult { IdOrder = order.Id, IdTaskMethodic = dtm.Id, IdTask = dtm.IdTask, ResultStatus = 1 }.Save();
			var reagent = new Reagent { Id = Rows.NewId(), Name = Rows.Unique("К+"), Designation = "K", IdMethodic = methodic.Id };
			reagent.Save();
			var repeat = new ReagentRepeat { IdReagent = reagent.Id };
			repeat.Save();
			new DeviceTaskMethodicPosition { IdTaskMethodic = dtm.Id, PositionNum = 1, IdSample = sample.Id, Color = "#00FF00" }.Save();
			// Position 2 holds a reagent repeat instead of a sample, and this gives the reagent
			// row of the statistics.
			new DeviceTaskMethodicPosition { IdTaskMethodic = dtm.Id, PositionNum = 2, IdReagentRepeat = repeat.Id, Color = "#0000FF" }.Save();

			var rows = statisticsbyposition.Find(x => x.dtmid == dtm.Id).OrderBy(x => x.positionnum).ToList();

			Assert.Equal(new[] { 1, 2 }, rows.Select(x => x.positionnum));
			Assert.Equal(new[] { sample.Number, reagent.Name }, rows.Select(x => x.PointName));
			// The sample row has IsReagent 0, ResultStatus 1 from the order's result, IsRepeat 0
			// and no reagent id; the reagent row has IsReagent 1, null for result and repeat, and
			// the reagent's Id.
			Assert.Equal(new long[] { 0, 1 }, rows.Select(x => x.IsReagent));
			Assert.Equal(new int?[] { 1, null }, rows.Select(x => x.ResultStatus));
			Assert.Equal(new long?[] { 0, null }, rows.Select(x => x.IsRepeat));
			Assert.Equal(new long?[] { null, reagent.Id }, rows.Select(x => x.reagentid));
			Assert.All(rows, x => Assert.Equal(1L, x.mixcount));
			Assert.All(rows, x => Assert.Equal(methodic.Name, x.MethodicName));
			// TaskMethodic set IdDevice on the task, so Value is present here.
			var device = DeviceTask.SingleOrDefault(t => t.Id == dtm.IdTask).IdDevice.Value;
			Assert.All(rows, x => Assert.Equal(device, x.DeviceId));
		}
	}
}
