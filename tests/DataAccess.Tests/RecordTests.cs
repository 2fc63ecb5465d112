/*
 * Exercises the entity classes against the database. The tests cover Save and the static query
 * helpers, paging, delete by key and by expression, child navigation, and the CreatedBy and
 * ModifiedBy stamps taken from Environment.UserInfo. The action-log tests read the log back
 * through the Logged helper. The wrapper tests check that one Update writes both a patient's
 * fields and the changes to its Samples collection. The context tests cover batched reads and
 * all-or-nothing transactions, and the last test covers ImportPassword's duplicate check. Tests
 * depend on names from Rows.Unique not matching rows from other tests, for example where Single or
 * a count of 1 is expected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using DataAccess.Entities;
using Xunit;

namespace DataAccess.Tests
{
	/// <summary>
	/// Записи через классы сущностей, журнал действий, обёртки *WS и помощники контекста базы.
	/// </summary>
	public class RecordTests
	{
		/// <summary>
		/// Builds an unsaved Test with a new key and all audit fields filled; the caller decides
		/// whether to call Save or to take GetInsertCommand.
		/// </summary>
		private static Test NewTest(long idMethodic)
		{
			return new Test
			{
				Id = Rows.NewId(), Name = Rows.Unique("T"), Designation = "D", IdMethodic = idMethodic,
				CreatedOn = DateTime.Now, ModifiedOn = DateTime.Now, CreatedBy = "tester", ModifiedBy = "tester"
			};
		}

		/// <summary>
		/// Записи журнала с данным текстом, по порядку кодов действия.
		/// </summary>
		private static int[] Logged(string description, string details)
		{
			// Filters by details in the query and by description afterwards, then sorts the action
			// codes in ascending order, so the expected arrays list codes by their numbers and not
			// by the order in which the actions happened.
			return UserAction.Find(x => x.EntitiesInfo == details).Where(x => x.ActionDescription == description)
				.Select(x => x.Action).OrderBy(x => x).ToArray();
		}

		#region Хранение и выборка

		[Fact]
		public void SaveGivesIdAndQueriesFindTheRow()
		{
			var sample = new Sample { Prefix = "T", Number = Rows.Unique("N"), SenderOrganization = "Лаборатория" };
			sample.Save();

			// Save gives a new record a positive key, and IsNew turns false afterwards.
			Assert.True(sample.Id > 0);
			Assert.False(sample.IsNew());
			var loaded = Sample.SingleOrDefault(x => x.Id == sample.Id);
			Assert.Equal(sample.Number, loaded.Number);
			Assert.True(loaded.IsLoaded());
			Assert.Equal(sample.Id, Sample.Find(x => x.Number == sample.Number).Single().Id);
			Assert.True(Sample.Exists(x => x.Number == sample.Number));
			Assert.False(Sample.Exists(x => x.Number == sample.Number + "-нет"));
			Assert.Equal(sample.Id, Sample.All().Where(x => x.Number == sample.Number).ToList().Single().Id);
			Assert.Null(Sample.SingleOrDefault(x => x.Number == sample.Number + "-нет"));
		}

		[Fact]
		public void GetPagedReturnsPagesInKeyOrder()
		{
			// Three new samples mean that page 1 of size 2 holds at least one row, even when the
			// table was empty before.
			for (int i = 0; i < 3; i++)
				Rows.Sample(null);

			// The only order check across pages is that page 1 starts after page 0 ends, so the
			// call without a sort column is also expected to order by key.
			var first = Sample.GetPaged("Id", 0, 2);
			var second = Sample.GetPaged(1, 2);

			Assert.Equal(2, first.Count);
			Assert.True(first[0].Id < first[1].Id);
			Assert.NotEmpty(second);
			Assert.True(second[0].Id > first[1].Id);
		}

		[Fact]
		public void ChangedColumnIsWrittenOnSave()
		{
			var patient = Rows.Patient();
			var loaded = Patient.SingleOrDefault(x => x.Id == patient.Id);
			// Only AdditionalInfo is changed; the Info check shows that columns the test did not
			// touch keep their saved values.
			loaded.AdditionalInfo = Rows.Unique("A");
			loaded.Save();

			var reloaded = Patient.SingleOrDefault(x => x.Id == patient.Id);
			Assert.Equal(loaded.AdditionalInfo, reloaded.AdditionalInfo);
			Assert.Equal(patient.Info, reloaded.Info);
			// Сохранённая запись не вставляется второй раз.
			Assert.Single(Patient.Find(x => x.Info == patient.Info));
		}

		[Fact]
		public void DeleteByKeyAndByExpression()
		{
			var byKey = Rows.Sample(null);
			var byExpression = Rows.Sample(null);
			var kept = Rows.Sample(null);

			byKey.Delete();
			// Delete by expression returns the number of rows removed; because the number was
			// unique, the count is 1.
			int count = Sample.Delete(x => x.Number == byExpression.Number);

			Assert.Equal(1, count);
			Assert.False(Sample.Exists(x => x.Id == byKey.Id));
			Assert.False(Sample.Exists(x => x.Id == byExpression.Id));
			Assert.True(Sample.Exists(x => x.Id == kept.Id));
		}

		[Fact]
		public void NavigationPropertyListsChildRows()
		{
			var methodic = Rows.Methodic();
			var other = Rows.Methodic();
			var first = NewTest(methodic.Id);
			var second = NewTest(methodic.Id);
			var foreign = NewTest(other.Id);
			first.Save();
			second.Save();
			foreign.Save();

			// Tests lists only rows whose IdMethodic matches; foreign belongs to another methodic
			// and is left out. The keys are sorted because the list's own order is not checked.
			var ids = methodic.Tests.ToList().Select(x => x.Id).OrderBy(x => x).ToArray();

			Assert.Equal(new[] { first.Id, second.Id }, ids);
		}

		[Fact]
		public void CreatedByAndModifiedByComeFromUserInfo()
		{
			string user = Rows.Unique("U");
			// UserInfo is static state shared by every save; the finally restores the previous
			// value even if creating the patient throws.
			string saved = DataAccess.Environment.UserInfo;
			DataAccess.Environment.UserInfo = user;
			Patient patient;
			try
			{
				patient = Rows.Patient();
			}
			finally
			{
				DataAccess.Environment.UserInfo = saved;
			}

			var loaded = Patient.SingleOrDefault(x => x.Id == patient.Id);
			Assert.Equal(user, loaded.CreatedBy);
			Assert.Equal(user, loaded.ModifiedBy);
			// Журнал подписан тем же пользователем.
			Assert.Equal(user, UserAction.Find(x => x.EntitiesInfo == "id=" + patient.Id + ", " + patient.FullInfo).Single().CreatedBy);
		}

		#endregion

		#region Журнал действий

		[Fact]
		public void SampleLogsCreateModifyAndDelete()
		{
			var sample = Rows.Sample(null);
			// The details text holds the number before the change; Create is logged under the old
			// text, while Modify and Delete appear under the new one, so Modify is logged with the
			// values after Save.
			string before = string.Format("Образец id={0}, номер T{1}", sample.Id, sample.Number);
			sample.Number = Rows.Unique("N");
			sample.Save();
			string after = string.Format("Образец id={0}, номер T{1}", sample.Id, sample.Number);
			sample.Delete();

			Assert.Equal(new[] { (int)DataAccess.Enums.UserAction.Create }, Logged("Образец", before));
			// Delete is listed before Modify only because Logged sorts the codes.
			Assert.Equal(new[] { (int)DataAccess.Enums.UserAction.Delete, (int)DataAccess.Enums.UserAction.Modify }, Logged("Образец", after));
		}

		[Fact]
		public void PatientLogsCreateAndDelete()
		{
			var patient = Rows.Patient();
			// Patient details hold the row key, Info and the external id, each key with the same
			// "id=" prefix.
			string details = "id=" + patient.Id + ", " + patient.Info + ", id=" + patient.ExternalId;
			patient.Delete();

			Assert.False(Patient.Exists(x => x.Id == patient.Id));
			Assert.Equal(new[] { (int)DataAccess.Enums.UserAction.Delete, (int)DataAccess.Enums.UserAction.Create }, Logged("Пациент", details));
		}

		[Fact]
		public void DeviceTaskLogsWithStatusText()
		{
			// Status is stored as an int, but the log shows the display text of the
			// DeviceTaskStatus member.
			var task = new DeviceTask { Name = Rows.Unique("DT"), Status = (int)DataAccess.Enums.DeviceTaskStatus.Checked };
			task.Save();
			task.Delete();

			Assert.Equal(new[] { (int)DataAccess.Enums.UserAction.Delete, (int)DataAccess.Enums.UserAction.Create },
				Logged("Задание прибора", "Задание id=" + task.Id + ", состояние: Проверено"));
		}

		#endregion

		#region Обёртки

		[Fact]
		public void WrapperUpdateWritesPropertiesAndChildChanges()
		{
			var patient = Rows.Patient();
			var removed = Rows.Sample(patient);
			var kept = Rows.Sample(patient);
			var added = new Sample { Prefix = "T", Number = Rows.Unique("N"), SenderOrganization = "Лаборатория" };
			var dropped = new Sample { Prefix = "T", Number = Rows.Unique("N"), SenderOrganization = "Лаборатория" };

			// The wrapper is built from a loaded patient; one Update has to write the new Info,
			// delete the removed sample, insert the added one and skip the one that was added and
			// then removed.
			var ws = new PatientWS(Patient.SingleOrDefault(x => x.Id == patient.Id));
			ws.Info = Rows.Unique("P");
			ws.Samples.Remove(ws.Samples.Single(x => x.Id == removed.Id));
			ws.Samples.Add(added);
			// Снятая до сохранения добавка не записывается.
			ws.Samples.Add(dropped);
			ws.Samples.Remove(dropped);
			ws.Update();

			Assert.Equal(ws.Info, Patient.SingleOrDefault(x => x.Id == patient.Id).Info);
			Assert.False(Sample.Exists(x => x.Id == removed.Id));
			// Samples are found by IdPatient, so added must receive the patient's key during
			// Update; the expected order assumes added gets a larger key than kept, which was
			// saved earlier.
			var ids = Sample.Find(x => x.IdPatient == patient.Id).Select(x => x.Id).OrderBy(x => x).ToArray();
			Assert.Equal(new[] { kept.Id, added.Id }, ids);
		}

		[Fact]
		public void WrapperOfNewRecordUpdatesTheSameRowAgain()
		{
			// The wrapper starts from an unsaved patient, so the second Update must change the row
			// that the first Update inserted; it can only find that row if the wrapper kept the
			// new key.
			var ws = new PatientWS(new Patient { Info = Rows.Unique("P"), ExternalId = Rows.Unique("E") });
			ws.Update();
			ws.Info = Rows.Unique("P");
			ws.Update();

			Assert.Equal(ws.Info, Patient.SingleOrDefault(x => x.Id == ws.Id).Info);
		}

		#endregion

		#region Помощники контекста

		[Fact]
		public void ExecuteBatchReturnsQueuedResultsInOrder()
		{
			var patient = Rows.Patient();
			var sample = Rows.Sample(patient);
			// Queue collects queries on the context, and ExecuteBatch runs them together and
			// returns one result set per queued query, in the order they were queued.
			var db = new ROTOR_DB_dboDB();
			db.Queue(db.Samples.Where(x => x.Id == sample.Id));
			db.Queue(db.Patients.Where(x => x.Id == patient.Id));
			db.Queue(db.Max<Sample>(x => x.Id));

			using (IDataReader reader = db.ExecuteBatch())
			{
				var loadedSample = new Sample();
				// Each result set is read into a new entity, and NextResult then moves the reader
				// to the next set.
				loadedSample.Load(reader, false);
				Assert.Equal(sample.Number, loadedSample.Number);
				Assert.True(reader.NextResult());
				var loadedPatient = new Patient();
				loadedPatient.Load(reader, false);
				Assert.Equal(patient.Info, loadedPatient.Info);
				Assert.True(reader.NextResult());
				Assert.True(reader.Read());
				// Other tests may have added larger keys, so the Max result is only checked to be
				// at least this sample's key.
				Assert.True(Convert.ToInt64(reader[0]) >= sample.Id);
			}
		}

		[Fact]
		public void ExecuteTransactionCommitsAllOrNone()
		{
			var methodic = Rows.Methodic();
			var db = new ROTOR_DB_dboDB();

			// Все команды проходят: строки вставлены, изменение записано.
			var inserted = NewTest(methodic.Id);
			var loaded = Methodic.SingleOrDefault(x => x.Id == methodic.Id);
			loaded.Description = Rows.Unique("Описание");
			// GetInsertCommand and GetUpdateCommand only build commands; the rows change when
			// ExecuteTransaction runs both of them in one transaction.
			db.ExecuteTransaction(new List<DbCommand> { inserted.GetInsertCommand(), loaded.GetUpdateCommand() });
			Assert.True(Test.Exists(x => x.Id == inserted.Id));
			Assert.Equal(loaded.Description, Methodic.SingleOrDefault(x => x.Id == methodic.Id).Description);

			// Последняя команда падает на повторном ключе: ни одна не остаётся.
			var fresh = NewTest(methodic.Id);
			var again = Methodic.SingleOrDefault(x => x.Id == methodic.Id);
			again.Description = Rows.Unique("Описание");
			var duplicate = NewTest(methodic.Id);
			// Reusing inserted's key makes the third command fail on a duplicate key after the
			// first two have already run.
			duplicate.Id = inserted.Id;
			var commands = new List<DbCommand> { fresh.GetInsertCommand(), again.GetUpdateCommand(), duplicate.GetInsertCommand() };
			Assert.ThrowsAny<DbException>(() => db.ExecuteTransaction(commands));
			// Neither the new row nor the second description remains, and the earlier row keeps
			// its name, so the first two commands were rolled back.
			Assert.False(Test.Exists(x => x.Id == fresh.Id));
			Assert.Equal(loaded.Description, Methodic.SingleOrDefault(x => x.Id == methodic.Id).Description);
			Assert.Equal(inserted.Name, Test.SingleOrDefault(x => x.Id == inserted.Id).Name);
		}

		#endregion

		#region Пароли импорта

		[Fact]
		public void ImportPasswordReportsPasswordOfAnotherRow()
		{
			var existing = new ImportPassword { DeployPassword = Rows.Unique("pw") };
			existing.Save();

			var same = new ImportPassword { DeployPassword = existing.DeployPassword };
			var fresh = new ImportPassword { DeployPassword = Rows.Unique("pw") };
			var own = ImportPassword.SingleOrDefault(x => x.Id == existing.Id);

			// The indexer returns the validation message for the named column, Error returns the
			// same message, and null means no error; the check compares against saved rows other
			// than the record's own row.
			Assert.Equal("Такой пароль уже существует", same["DeployPassword"]);
			Assert.Equal("Такой пароль уже существует", same.Error);
			Assert.Null(fresh["DeployPassword"]);
			Assert.Null(fresh.Error);
			// Своя строка не считается повтором.
			Assert.Null(own["DeployPassword"]);
		}

		#endregion
	}
}
