/*
 * Checks the list providers behind result, template, reagent-series and methodic lists. Each test
 * saves its own rows and sets up a provider through SearchExpression, the sort fields, FilterData,
 * PlusItems, MinusItems or the provider's own properties. It then compares the keys returned by
 * FetchAll, FetchCount or FetchRange. Result and Methodics save linked rows, task methodics come
 * from ProviderTests.TaskMethodic, and the other rows come from Rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.DateTimeFilter;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.ItemsSourceFilter;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.TextFilter;
using DataAccess.Entities;
using DataAccess.Providers;
using Xunit;

namespace DataAccess.Tests
{
	/// <summary>
	/// Поставщики списков результатов, справочников и методик.
	/// </summary>
	public class ResultProviderTests
	{
		/// <summary>
		/// IdTask is copied from the task methodic, so filters by task and by task methodic pick
		/// the same results; createdOn defaults to the current time.
		/// </summary>
		private static SampleResult Result(SampleOrder order, DeviceTaskMethodic taskMethodic, int status, string createdBy = null, DateTime? createdOn = null, int printsCount = 0)
		{
			var result = new SampleResult
			{
				IdOrder = order.Id, IdTaskMethodic = taskMethodic.Id, IdTask = taskMethodic.IdTask, ResultStatus = status,
				CreatedBy = createdBy, CreatedOn = createdOn ?? DateTime.Now, PrintsCount = printsCount
			};
			result.Save();
			return result;
		}

		/// <summary>Методики одной новой группы с заданными статусами.</summary>
		private static List<Methodic> Methodics(params int[] statuses)
		{
			// A new group for each call lets GroupFilter narrow the list to exactly these
			// methodics.
			var group = new MethodicGroup { Name = Rows.Unique("G") };
			group.Save();
			var methodics = new List<Methodic>();
			foreach (int status in statuses)
			{
				var methodic = new Methodic { Name = Rows.Unique("M"), ShortName = Rows.Unique("S"), IdGroup = group.Id, Status = status };
				methodic.Save();
				methodics.Add(methodic);
			}
			return methodics;
		}

		private static ItemsSourceFilterValue GroupFilter(Methodic methodic)
		{
			// Matches IdGroup against the Id of each item in Items; the single item is the
			// methodic's group, so every methodic from the same Methodics call passes.
			return new ItemsSourceFilterValue { PropertyName = "IdGroup", ItemsSourcePropertyName = "Id", Items = new ArrayList { methodic.Group } };
		}

		[Fact]
		public void SampleResultsListedWithSamplePatientAndMethodic()
		{
			Methodic methodic = Rows.Methodic();
			DeviceTaskMethodic taskMethodic = ProviderTests.TaskMethodic(methodic);
			Patient patient = Rows.Patient();
			Sample withPatient = Rows.Sample(patient), withoutPatient = Rows.Sample(null);
			SampleResult first = Result(Rows.Order(withPatient, methodic), taskMethodic, 1);
			SampleResult second = Result(Rows.Order(withoutPatient, methodic), taskMethodic, 1);
			// SearchExpression limits the list to the two results, and sorting by Id in ascending
			// order fixes the row order that the asserts index into.
			var provider = new SampleResultItemsProvider
			{
				SearchExpression = o => o.Id == first.Id || o.Id == second.Id,
				UntypedSortField = "Id",
				SortDirection = ListSortDirection.Ascending
			};

			IList<SampleResultList> rows = provider.FetchAll();
			Assert.Equal(new[] { first.Id, second.Id }, rows.Select(o => o.Id));
			Assert.Equal(withPatient.Number, rows[0].Number);
			Assert.Equal(patient.Info, rows[0].PatientFIO);
			Assert.Equal(patient.ExternalId, rows[0].PatientExtCode);
			Assert.Equal(methodic.Name, rows[0].MethodicName);
			// Проба без пациента остаётся в списке (левое соединение).
			Assert.Equal(withoutPatient.Number, rows[1].Number);
			Assert.Null(rows[1].PatientFIO);

			// Фильтр столбца списка по псевдониму PatientFIO и исключённые строки.
			provider.FilterData = new BasicFilterValue[] { new TextFilterValue { PropertyName = "PatientFIO", Text = patient.Info, Mode = TextFilterMode.StartsWith } };
			Assert.Equal(new[] { first.Id }, provider.FetchAll().Select(o => o.Id));
			provider.FilterData = null;
			// MinusItems removes rows by result key, leaving only the second result.
			provider.MinusItems = new List<long?> { first.Id };
			Assert.Equal(new[] { second.Id }, provider.FetchAll().Select(o => o.Id));
		}

		[Fact]
		public void SampleTasksByTaskAndPatient()
		{
			Methodic methodic = Rows.Methodic();
			DeviceTaskMethodic task = ProviderTests.TaskMethodic(methodic), otherTask = ProviderTests.TaskMethodic(methodic);
			Patient patient = Rows.Patient(), otherPatient = Rows.Patient();
			Sample sample = Rows.Sample(patient);
			SampleOrder order = Rows.Order(sample, methodic), otherOrder = Rows.Order(Rows.Sample(otherPatient), methodic);
			SampleResult mine = Result(order, task, 1), others = Result(otherOrder, task, 1), inOtherTask = Result(order, otherTask, 1);
			// A status 0 result on the same order and task is saved so the asserts can show it is
			// left out.
			Result(order, task, 0);
			var provider = new SampleTaskProvider { IdTask = task.IdTask };

			// Результаты со статусом, отличным от 1, не показываются.
			Assert.Equal(new[] { mine.Id, others.Id }, provider.FetchAll().Select(o => o.IdResult).OrderBy(id => id));
			provider.IdPatient = patient.Id;
			SampleTask row = provider.FetchAll().Single();
			Assert.Equal(mine.Id, row.IdResult);
			Assert.Equal(sample.Id, row.Id);
			Assert.Equal(order.Id, row.IdOrder);
			Assert.Equal(methodic.ShortName, row.MethodicName);
			Assert.Equal(patient.Info, row.PatientInfo);
			Assert.Equal(task.IdTask, row.IdTask);
			// With IdTask cleared, only the patient filter remains, so results of this patient in
			// either task come back.
			provider.IdTask = null;
			Assert.Equal(new[] { mine.Id, inOtherTask.Id }, provider.FetchAll().Select(o => o.IdResult).OrderBy(id => id));

			// PlusItems — идентификаторы строк (образцов), как и MinusItems.
			var byPlus = new SampleTaskProvider { SearchExpression = o => o.IdTask == otherTask.IdTask };
			// The added key is a sample key; others belongs to task, not otherTask, yet it is
			// listed, so PlusItems adds rows that the search expression alone would leave out.
			byPlus.PlusItems.Add(otherOrder.IdSample);
			Assert.Equal(new[] { others.Id, inOtherTask.Id }, byPlus.FetchAll().Select(o => o.IdResult).OrderBy(id => id));
		}

		[Fact]
		public void SampleTaskConditionsBindBeforePlusItems()
		{
			Methodic methodic = Rows.Methodic();
			DeviceTaskMethodic task = ProviderTests.TaskMethodic(methodic), otherTask = ProviderTests.TaskMethodic(methodic);
			Sample sample = Rows.Sample(null), plus = Rows.Sample(null);
			SampleOrder order = Rows.Order(sample, methodic);
			SampleResult mine = Result(order, task, 1);
			Result(order, otherTask, 1);
			SampleResult plusResult = Result(Rows.Order(plus, methodic), otherTask, 1);
			// The methodic search and IdTask must both hold for a row to match, and PlusItems adds
			// plus's result on top, even though that result belongs to otherTask.
			var provider = new SampleTaskProvider { IdTask = task.IdTask, SearchExpression = o => o.IdMethodic == methodic.Id };
			provider.PlusItems.Add(plus.Id);

			// (поиск и IdTask) OR PlusItems: результат другого задания вне PlusItems не показывается.
			Assert.Equal(new[] { mine.Id, plusResult.Id }, provider.FetchAll().Select(o => o.IdResult).OrderBy(id => id));
		}

		[Fact]
		public void WithResultsFiltersByAuthorDatesAndPrints()
		{
			Methodic methodic = Rows.Methodic();
			DeviceTaskMethodic task = ProviderTests.TaskMethodic(methodic);
			SampleOrder order = Rows.Order(Rows.Sample(Rows.Patient()), methodic);
			string author = Rows.Unique("Автор");
			DateTime today = DateTime.Today;
			// Three results: yesterday at 10:00 by author, today at 10:00 by someone else and
			// printed twice, and today at 12:00 by author.
			SampleResult yesterday = Result(order, task, 1, author, today.AddDays(-1).AddHours(10));
			SampleResult printed = Result(order, task, 1, Rows.Unique("Другой"), today.AddHours(10), 2);
			SampleResult noon = Result(order, task, 1, author, today.AddHours(12));
			var provider = new SampleTaskProvider { IdTask = task.IdTask };
			Func<IEnumerable<long>> fetch = () => provider.FetchAll().Select(o => o.IdResult).OrderBy(id => id).ToList();

			provider.CreatedBy = author;
			Assert.Equal(new[] { yesterday.Id, noon.Id }, fetch());
			provider.CreatedBy = null;
			// ResultsFrom is today's midnight, so only the two results from today pass.
			provider.ResultsFrom = today;
			Assert.Equal(new[] { printed.Id, noon.Id }, fetch());
			// Обе границы включаются.
			provider.ResultsTo = today.AddHours(12);
			Assert.Equal(new[] { printed.Id, noon.Id }, fetch());
			provider.ResultsFrom = null;
			// An upper bound of 11:00 today keeps yesterday at 10:00 and today at 10:00 and drops
			// the result at noon.
			provider.ResultsTo = today.AddHours(11);
			Assert.Equal(new[] { yesterday.Id, printed.Id }, fetch());
			provider.ResultsTo = null;
			// OnlyNPrinted keeps results with a PrintsCount of 0, and FetchCount has to agree with
			// FetchAll's two rows.
			provider.OnlyNPrinted = true;
			Assert.Equal(new[] { yesterday.Id, noon.Id }, fetch());
			Assert.Equal(2, provider.FetchCount());
		}

		[Fact]
		public void PatientsWithResultsListedOnce()
		{
			Methodic methodic = Rows.Methodic();
			DeviceTaskMethodic task = ProviderTests.TaskMethodic(methodic);
			Patient withResults = Rows.Patient(), withoutResults = Rows.Patient();
			SampleOrder order = Rows.Order(Rows.Sample(withResults), methodic);
			Result(order, task, 1);
			Result(order, task, 1);
			// withResults has three status 1 results over two samples, while withoutResults has
			// only a status 0 result; the list must show withResults once and leave withoutResults
			// out.
			Result(Rows.Order(Rows.Sample(withResults), methodic), task, 1);
			Result(Rows.Order(Rows.Sample(withoutResults), methodic), task, 0);
			var provider = new PatientsWithResultsProvider { SearchExpression = o => o.Id == withResults.Id || o.Id == withoutResults.Id };

			Assert.Equal(new[] { withResults.Id }, provider.FetchAll().Select(o => o.Id));
			Assert.Equal(1, provider.FetchCount());
			Assert.Equal(new[] { withResults.Id }, provider.FetchRange(0, 10).Select(o => o.Id));
		}

		[Fact]
		public void AnalisysTemplatesOfModelOrAll()
		{
			string model = Rows.Unique("Модель"), otherModel = Rows.Unique("Модель");
			Func<string, AnalisysTemplate> template = name =>
			{
				var t = new AnalisysTemplate { Id = Rows.NewId(), Name = Rows.Unique("Шаблон"), DeviceModelName = name, FileName = "template.xml" };
				t.Save();
				return t;
			};
			AnalisysTemplate mine = template(model), other = template(otherModel);

			// A model name limits the list to that model's templates; both null and an empty
			// string list templates of every model.
			Assert.Equal(new[] { mine.Id }, new AnalisysTemplatesItemsProvider(model).FetchAll().Select(o => o.Id));
			List<long> all = new AnalisysTemplatesItemsProvider(null).FetchAll().Select(o => o.Id).ToList();
			Assert.Contains(mine.Id, all);
			Assert.Contains(other.Id, all);
			Assert.Contains(other.Id, new AnalisysTemplatesItemsProvider("").FetchAll().Select(o => o.Id));
		}

		[Fact]
		public void ReagentSeriesByExpirationDateRange()
		{
			Methodic methodic = Rows.Methodic();
			DateTime today = DateTime.Today;
			Func<int, ReagentSerie> serie = days =>
			{
				var s = new ReagentSerie { IdMethodic = methodic.Id, Serie = Rows.Unique("Серия"), ExpirationOn = today.AddDays(days) };
				s.Save();
				return s;
			};
			// Expiry dates fall 10, 40 and 100 days from today.
			ReagentSerie soon = serie(10), later = serie(40), last = serie(100);
			var provider = new ReagentSeriesProvider
			{
				SearchExpression = o => o.IdMethodic == methodic.Id,
				UntypedSortField = "ExpirationOn",
				SortDirection = ListSortDirection.Descending,
				FilterData = new BasicFilterValue[] { new DateTimeFilterValue { PropertyName = "ExpirationOn", MinValue = today.AddDays(10), MaxValue = today.AddDays(40) } }
			};

			// Границы интервала дат включаются.
			Assert.Equal(new[] { later.Id, soon.Id }, provider.FetchAll().Select(o => o.Id));
			// A lower bound alone at 11 days drops soon (10 days); sorting in descending order
			// puts last before later.
			provider.FilterData = new BasicFilterValue[] { new DateTimeFilterValue { PropertyName = "ExpirationOn", MinValue = today.AddDays(11) } };
			Assert.Equal(new[] { last.Id, later.Id }, provider.FetchAll().Select(o => o.Id));
			// An upper bound alone at 39 days drops later (40 days) and last.
			provider.FilterData = new BasicFilterValue[] { new DateTimeFilterValue { PropertyName = "ExpirationOn", MaxValue = today.AddDays(39) } };
			Assert.Equal(new[] { soon.Id }, provider.FetchAll().Select(o => o.Id));
		}

		[Fact]
		public void MethodicsForPublicationHaveStatusAboveThree()
		{
			// With statuses 3, 4, 5 and 7, only the methodic with status 3 is left out; the group
			// filter built from the first methodic covers all four.
			List<Methodic> methodics = Methodics(3, 4, 5, 7);
			var provider = new MethodicsForPublicationItemsProvider { FilterData = new BasicFilterValue[] { GroupFilter(methodics[0]) } };

			Assert.Equal(methodics.Skip(1).Select(o => o.Id), provider.FetchAll().Select(o => o.Id).OrderBy(id => id));
		}

		[Fact]
		public void MethodicsForSerieRegistrationHaveStatusFiveOrSeven()
		{
			// Of statuses 4, 5, 6 and 7, only 5 and 7 pass, which are indexes 1 and 3.
			List<Methodic> methodics = Methodics(4, 5, 6, 7);
			var provider = new MethodicsForSerieRegistration { FilterData = new BasicFilterValue[] { GroupFilter(methodics[0]) } };

			Assert.Equal(new[] { methodics[1].Id, methodics[3].Id }, provider.FetchAll().Select(o => o.Id).OrderBy(id => id));
			Assert.Equal(2, provider.FetchCount());
		}
	}
}
