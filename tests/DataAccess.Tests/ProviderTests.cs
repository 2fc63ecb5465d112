/*
 * Tests of the paged row providers against a live database: rows are saved first, then a provider
 * is configured with a search expression, filter values, a sort field and direction, or extra key
 * lists, and its FetchCount, FetchRange, FetchAll and Contains results are checked. Each test
 * narrows its query to the rows it created, either with a unique prefix in the search expression
 * or by key, so rows from other tests do not change the counts. The setup helpers save rows in
 * parent-first order because each child row needs the Id of the row saved before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.EnumFilter;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.ItemsSourceFilter;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.RangeFilter;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.TextFilter;
using DataAccess.Entities;
using DataAccess.Providers;
using Xunit;

namespace DataAccess.Tests
{
	/// <summary>
	/// Поставщики строк для списков: ItemsProvider и списки проб.
	/// </summary>
	public class ProviderTests
	{
		/// <summary>
		/// Saves a patient with the given Info and Sex code so that sex and text filters have known
		/// values to match against.
		/// </summary>
		private static Patient Patient(string info, int sex)
		{
			var patient = new Patient { Info = info, ExternalId = Rows.Unique("E"), Sex = sex };
			patient.Save();
			return patient;
		}

		/// <summary>
		/// Only the Id is returned, because samples refer to their biomaterial by IdBiomaterial
		/// alone.
		/// </summary>
		private static long Biomaterial()
		{
			var biomaterial = new Biomaterial { Id = Rows.NewId(), Name = Rows.Unique("B"), Designation = "Кровь" };
			biomaterial.Save();
			return biomaterial.Id;
		}

		/// <summary>Методика задания в новом задании прибора новой модели.</summary>
		internal static DeviceTaskMethodic TaskMethodic(Methodic methodic)
		{
			// The model, the task and the task methodic are saved in that order, since each row is
			// created with the Id of the one before it.
			var model = new DeviceModel { Name = Rows.Unique("Модель"), DLLPath = "device.dll" };
			model.Save();
			var task = new DeviceTask { IdDeviceModel = model.Id, Name = Rows.Unique("Задание") };
			task.Save();
			var taskMethodic = new DeviceTaskMethodic { IdTask = task.Id, IdMethodic = methodic.Id, Color = "#FF0000" };
			taskMethodic.Save();
			return taskMethodic;
		}

		[Fact]
		public void FetchesSortedPagesCountAndAll()
		{
			string prefix = Rows.Unique("Сорт");
			// The rows are created in the order a, b, c, so a descending sort on Info should put c
			// first.
			Patient a = Patient(prefix + "a", 0), b = Patient(prefix + "b", 0), c = Patient(prefix + "c", 0);
			var provider = new ItemsProvider<Patient>
			{
				SearchExpression = o => o.Info.StartsWith(prefix),
				UntypedSortField = "Info",
				SortDirection = ListSortDirection.Descending
			};

			Assert.Equal(3, provider.FetchCount());
			// FetchRange takes a start row and a row count: with three matching rows, (0, 2)
			// returns c and b, and (2, 2) begins at the third row and returns only a, because a
			// single row is left.
			Assert.Equal(new[] { c.Id, b.Id }, provider.FetchRange(0, 2).Select(o => o.Id));
			Assert.Equal(new[] { a.Id }, provider.FetchRange(2, 2).Select(o => o.Id));
			// Changing SortDirection on the same provider affects the next fetch, with no new
			// provider needed.
			provider.SortDirection = ListSortDirection.Ascending;
			Assert.Equal(new[] { a.Id, b.Id, c.Id }, provider.FetchAll().Select(o => o.Id));
		}

		[Fact]
		public void ContainsSavedItemOnly()
		{
			Patient saved = Patient(Rows.Unique("Есть"), 0);
			var provider = new ItemsProvider<Patient>();

			Assert.True(provider.Contains(saved));
			// An unsaved patient with the same Info is not found, so a row is not matched by its
			// Info value.
			Assert.False(provider.Contains(new Patient { Info = saved.Info }));
			Assert.False(provider.Contains(null));

			// Строка представления без своего Equals находится по ключу.
			SampleOrder order = Rows.Order(Rows.Sample(saved), Rows.Methodic());
			var orders = new SampleMethodicsProvider();
			// The instance passed in comes from FetchAll itself, so the lookup works on a row the
			// provider produced.
			Assert.True(orders.Contains(orders.FetchAll().Single(o => o.Id == order.Id)));
		}

		[Fact]
		public void EnumAndTextFiltersNarrowRows()
		{
			string prefix = Rows.Unique("Фильтр");
			// Prefix + "-ab-конец" with sex 1, prefix + "-cd" with sex 2 and prefix + "-ab" with
			// sex 0 let each filter below drop a different row.
			Patient male = Patient(prefix + "-ab-конец", 1), female = Patient(prefix + "-cd", 2), other = Patient(prefix + "-ab", 0);
			// Фильтр по перечислению первым открывает WHERE: значения через OR держатся в скобках.
			var provider = new ItemsProvider<Patient>
			{
				FilterData = new BasicFilterValue[]
				{
					new EnumFilterValue { PropertyName = "Sex", Items = new List<int> { 1, 2 } },
					new TextFilterValue { PropertyName = "Info", Text = prefix, Mode = TextFilterMode.StartsWith }
				}
			};
			Assert.Equal(new[] { male.Id, female.Id }, provider.FetchAll().Select(o => o.Id).OrderBy(id => id));

			// После поискового выражения фильтр по перечислению идёт через AND ( ... OR ... ).
			provider.SearchExpression = o => o.Info.StartsWith(prefix);
			provider.FilterData = new BasicFilterValue[]
			{
				new EnumFilterValue { PropertyName = "Sex", Items = new List<int> { 0, 1 } },
				new TextFilterValue { PropertyName = "Info", Text = "-ab", Mode = TextFilterMode.Contains }
			};
			// With the prefix search, sex in {0, 1} removes female, and "-ab" as a substring keeps
			// both male ("-ab-конец") and other ("-ab").
			Assert.Equal(new[] { male.Id, other.Id }, provider.FetchAll().Select(o => o.Id).OrderBy(id => id));

			// The new FilterData replaces the earlier one, while the prefix search set before it
			// still applies.
			provider.FilterData = new BasicFilterValue[] { new TextFilterValue { PropertyName = "Info", Text = "конец", Mode = TextFilterMode.EndsWith } };
			Assert.Equal(new[] { male.Id }, provider.FetchAll().Select(o => o.Id));
			// FetchCount has to apply the same filters as FetchAll, so it also gives 1.
			Assert.Equal(1, provider.FetchCount());
		}

		[Fact]
		public void RangeAndItemsSourceFiltersNarrowRows()
		{
			Methodic first = Rows.Methodic(), second = Rows.Methodic(), third = Rows.Methodic();
			// Фильтр по элементам источника первым: сравнивается свойство Id выбранных групп.
			var provider = new ItemsProvider<Methodic>
			{
				FilterData = new BasicFilterValue[]
				{
					new ItemsSourceFilterValue { PropertyName = "IdGroup", ItemsSourcePropertyName = "Id", Items = new ArrayList { first.Group, second.Group, third.Group } },
					new RangeFilterValue { PropertyName = "Id", MinValue = second.Id }
				}
			};
			// A minimum on Id of second.Id keeps second and third, while the group filter allows
			// all three.
			Assert.Equal(new[] { second.Id, third.Id }, provider.FetchAll().Select(o => o.Id));

			provider.SearchExpression = o => o.Id == first.Id || o.Id == second.Id || o.Id == third.Id;
			provider.FilterData = new BasicFilterValue[]
			{
				new ItemsSourceFilterValue { PropertyName = "IdGroup", ItemsSourcePropertyName = "Id", Items = new ArrayList { first.Group, second.Group } },
				new RangeFilterValue { PropertyName = "Id", MaxValue = first.Id }
			};
			// The search keeps the three methodics, the group filter removes third, and the
			// maximum of first.Id leaves only first.
			Assert.Equal(new[] { first.Id }, provider.FetchAll().Select(o => o.Id));

			// When MinValue and MaxValue are equal, the expected single row shows that both bounds
			// are inclusive.
			provider.FilterData = new BasicFilterValue[] { new RangeFilterValue { PropertyName = "Id", MinValue = second.Id, MaxValue = second.Id } };
			Assert.Equal(new[] { second.Id }, provider.FetchAll().Select(o => o.Id));
		}

		[Fact]
		public void MinusItemsLeftOutPlusItemsAdded()
		{
			string prefix = Rows.Unique("Плюс");
			// Patient outside has sex 2 and a different prefix, so neither the search nor the
			// filter would select it.
			Patient a = Patient(prefix + "a", 1), b = Patient(prefix + "b", 1), outside = Patient(Rows.Unique("Вне"), 2);
			var provider = new ItemsProvider<Patient>
			{
				SearchExpression = o => o.Info.StartsWith(prefix),
				FilterData = new BasicFilterValue[] { new EnumFilterValue { PropertyName = "Sex", Items = new List<int> { 1 } } },
				MinusItems = new List<long?> { a.Id },
				PlusItems = new List<long?> { outside.Id }
			};

			// Добавленная строка попадает в список, хотя не проходит ни поиск, ни фильтр.
			Assert.Equal(new[] { b.Id, outside.Id }, provider.FetchAll().Select(o => o.Id).OrderBy(id => id));
			// The count includes the added row and leaves out the removed one: b plus outside
			// gives 2.
			Assert.Equal(2, provider.FetchCount());
		}

		[Fact]
		public void SamplesSortedByIdPartsPrefixNumberSuffix()
		{
			long biomaterial = Biomaterial();
			string prefix = Rows.Unique("П");
			Func<string, string, Sample> sample = (number, suffix) =>
			{
				var s = new Sample { Prefix = prefix, Number = number, Suffix = suffix, IdBiomaterial = biomaterial, SenderOrganization = "Лаборатория", SamplingDate = DateTime.Today };
				s.Save();
				return s;
			};
			// The samples are saved in the order two, oneB, oneA, which is the reverse of the
			// expected sort, so a result ordered only by Id would fail.
			Sample two = sample("2", "a"), oneB = sample("1", "b"), oneA = sample("1", "a");
			var provider = new SamplePatientItemsProvider
			{
				SearchExpression = o => o.Prefix == prefix,
				UntypedSortField = "ID",
				SortDirection = ListSortDirection.Ascending
			};

			// The "ID" sort key orders by prefix, then number, then suffix: 1a, 1b, 2 ascending.
			Assert.Equal(new[] { oneA.Id, oneB.Id, two.Id }, provider.FetchAll().Select(o => o.Id));
			provider.SortDirection = ListSortDirection.Descending;
			Assert.Equal(new[] { two.Id, oneB.Id, oneA.Id }, provider.FetchRange(0, 3).Select(o => o.Id));
		}

		[Fact]
		public void SampleMethodicsListOrdersOfOneSample()
		{
			Patient patient = Rows.Patient();
			Sample sample = Rows.Sample(patient), otherSample = Rows.Sample(patient);
			Methodic first = Rows.Methodic(), second = Rows.Methodic();
			SampleOrder firstOrder = Rows.Order(sample, first), secondOrder = Rows.Order(sample, second);
			// The order on otherSample has to be left out by the SampleId condition.
			Rows.Order(otherSample, first);
			var provider = new SampleMethodicsProvider { SampleId = sample.Id, UntypedSortField = "MethodicId", SortDirection = ListSortDirection.Ascending };

			IList<SampleMethodic> rows = provider.FetchAll();
			Assert.Equal(new[] { firstOrder.Id, secondOrder.Id }, rows.Select(o => o.Id));
			Assert.Equal(new[] { first.Id, second.Id }, rows.Select(o => o.MethodicId));
			Assert.All(rows, o => Assert.Equal(sample.Id, o.SampleId));
			// The expected NameNCode is the methodic's ShortName followed by its Code in
			// parentheses.
			Assert.Equal(first.ShortName + "(" + first.Code + ")", rows[0].NameNCode);

			// Поиск по заказам добавляется к условию на пробу.
			provider.SearchExpression = o => o.IdMethodic == second.Id;
			// The search expression applies to order columns, IdMethodic here, and adds to the
			// SampleId condition instead of replacing it.
			Assert.Equal(new[] { secondOrder.Id }, provider.FetchAll().Select(o => o.Id));
		}

		[Fact]
		public void MethodicSamplesFreeOrBoundToTaskMethodic()
		{
			Methodic methodic = Rows.Methodic();
			Patient patient = Rows.Patient();
			Sample free = Rows.Sample(patient), bound = Rows.Sample(patient), boundElsewhere = Rows.Sample(patient);
			Rows.Order(free, methodic);
			DeviceTaskMethodic taskMethodic = TaskMethodic(methodic);
			SampleOrder order = Rows.Order(bound, methodic);
			// Setting IdTaskMethodic and saving again binds this order to the task methodic.
			order.IdTaskMethodic = taskMethodic.Id;
			order.Save();
			order = Rows.Order(boundElsewhere, methodic);
			order.IdTaskMethodic = TaskMethodic(methodic).Id;
			order.Save();
			var provider = new MethodicSamplesProvider { MethodicId = methodic.Id };

			// Without TaskMethodicId, only the sample whose order has no task methodic is listed.
			Assert.Equal(new[] { free.Id }, provider.FetchAll().Select(o => o.Id));
			provider.TaskMethodicId = taskMethodic.Id;
			// Once TaskMethodicId is set, samples bound to that task methodic are added, while
			// boundElsewhere, which is bound to another task methodic, is still left out.
			Assert.Equal(new[] { free.Id, bound.Id }, provider.FetchAll().Select(o => o.Id).OrderBy(id => id));
			// This search expression applies to sample Ids, so only bound is counted.
			provider.SearchExpression = o => o.Id == bound.Id;
			Assert.Equal(1, provider.FetchCount());
		}
	}
}
