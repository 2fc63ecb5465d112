/*
 * Checks the Remove methods of several managers. Each test builds two sets of a parent row and its
 * child rows with the same shape, removes one set by its parent key, and then checks that every
 * row of that set is gone and every row of the other set is still there. The matrix tests share
 * the Matrix builder and the Present check, whose arrays line up index by index. In those tests
 * the kept matrix gets a threshold row whose key equals the removed matrix's source key, so
 * removing a row by the wrong key would delete a kept row and fail the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entities;
using DataAccess.Managers;
using Xunit;

namespace DataAccess.Tests
{
	/// <summary>
	/// Каскадное удаление менеджерами: строка и её дочерние уходят, строки другого родителя остаются.
	/// </summary>
	public class ManagerTests
	{
		[Fact]
		public void GraphManagerRemovesGraphWithComponents()
		{
			// The builder runs twice so the second set acts as a control: Remove has to select
			// components by their graph, not remove all components.
			Func<long[]> graph = () =>
			{
				var g = new Graph { Id = Rows.NewId(), Name = Rows.Unique("Г"), Designation = "g" };
				g.Save();
				var c = new GraphComponent { Id = Rows.NewId(), IdGraph = g.Id, Name = "c", Designation = "c", Color = "#000000" };
				c.Save();
				return new[] { g.Id, c.Id };
			};
			var removed = graph();
			var kept = graph();

			// Only the graph key is passed; the component goes with it because its IdGraph points
			// to that graph.
			GraphManager.Remove(removed[0]);

			Assert.False(Graph.Exists(x => x.Id == removed[0]));
			Assert.False(GraphComponent.Exists(x => x.Id == removed[1]));
			Assert.True(Graph.Exists(x => x.Id == kept[0]));
			Assert.True(GraphComponent.Exists(x => x.Id == kept[1]));
		}

		[Fact]
		public void TestManagerRemovesTestWithAvailableValues()
		{
			Func<long[]> test = () =>
			{
				var t = new Test { Id = Rows.NewId(), Name = Rows.Unique("Т"), Designation = "t" };
				t.Save();
				// No Id is set on this row, unlike the others; the returned array still reads v.Id
				// after Save, so Save supplies the key.
				var v = new TestAvailableValue { IdTest = t.Id, IdEnumerableValue = 1 };
				v.Save();
				return new[] { t.Id, v.Id };
			};
			var removed = test();
			var kept = test();

			TestManager.Remove(removed[0]);

			Assert.False(Test.Exists(x => x.Id == removed[0]));
			Assert.False(TestAvailableValue.Exists(x => x.Id == removed[1]));
			Assert.True(Test.Exists(x => x.Id == kept[0]));
			Assert.True(TestAvailableValue.Exists(x => x.Id == kept[1]));
		}

		[Fact]
		public void ReactionMixManagerRemovesMixWithChannels()
		{
			Func<long[]> mix = () =>
			{
				var m = new ReactionMix { Id = Rows.NewId(), Name = Rows.Unique("С"), Designation = "m" };
				m.Save();
				// The channel is tied to its mix only through IdReactionMix.
				var c = new Channel { Id = Rows.NewId(), IdReactionMix = m.Id, Name = "FAM" };
				c.Save();
				return new[] { m.Id, c.Id };
			};
			var removed = mix();
			var kept = mix();

			ReactionMixManager.Remove(removed[0]);

			Assert.False(ReactionMix.Exists(x => x.Id == removed[0]));
			Assert.False(Channel.Exists(x => x.Id == removed[1]));
			Assert.True(ReactionMix.Exists(x => x.Id == kept[0]));
			Assert.True(Channel.Exists(x => x.Id == kept[1]));
		}

		[Fact]
		public void RecordManagerRemovesRecordWithValues()
		{
			Func<long[]> record = () =>
			{
				// IdMatrix = 1 and the column keys of 1 are the same in both sets, so only
				// IdMatrixRecord tells the two sets' values apart, and removal has to follow the
				// record key.
				var r = new MatrixRecord { Id = Rows.NewId(), IdMatrix = 1 };
				r.Save();
				var rv = new MatrixResultValue { Id = Rows.NewId(), IdMatrixRecord = r.Id, IdMatrixResultColumn = 1 };
				rv.Save();
				var cv = new MatrixClauseValue { Id = Rows.NewId(), IdMatrixRecord = r.Id, IdMatrixClauseColumn = 1 };
				cv.Save();
				return new[] { r.Id, rv.Id, cv.Id };
			};
			var removed = record();
			var kept = record();

			ResultInterpretationMatrixRecordManager.Remove(removed[0]);

			Assert.False(MatrixRecord.Exists(x => x.Id == removed[0]));
			Assert.False(MatrixResultValue.Exists(x => x.Id == removed[1]));
			Assert.False(MatrixClauseValue.Exists(x => x.Id == removed[2]));
			Assert.True(MatrixRecord.Exists(x => x.Id == kept[0]));
			Assert.True(MatrixResultValue.Exists(x => x.Id == kept[1]));
			Assert.True(MatrixClauseValue.Exists(x => x.Id == kept[2]));
		}

		[Fact]
		public void ClauseColumnManagerRemovesColumnWithThresholds()
		{
			Func<long[]> column = () =>
			{
				// The thresholds refer to nothing themselves; the column points to them, so
				// removing the column has to follow its two threshold keys outward to delete them.
				var positive = new MatrixClauseColumnThreasholdValue { Id = Rows.NewId(), ThreasholdValue = 30 };
				positive.Save();
				var negative = new MatrixClauseColumnThreasholdValue { Id = Rows.NewId(), ThreasholdValue = 35 };
				negative.Save();
				// Both columns share IdMatrixSource = 1, so that value cannot be what decides
				// which column goes.
				var c = new MatrixClauseColumn { Id = Rows.NewId(), IdMatrixSource = 1, IdPositiveThreasholdValue = positive.Id, IdNegativeThreasholdValue = negative.Id };
				c.Save();
				return new[] { c.Id, positive.Id, negative.Id };
			};
			var removed = column();
			var kept = column();

			ResultInterpretationMatrixClauseColumnManager.Remove(removed[0]);

			Assert.False(MatrixClauseColumn.Exists(x => x.Id == removed[0]));
			Assert.False(MatrixClauseColumnThreasholdValue.Exists(x => x.Id == removed[1]));
			Assert.False(MatrixClauseColumnThreasholdValue.Exists(x => x.Id == removed[2]));
			Assert.True(MatrixClauseColumn.Exists(x => x.Id == kept[0]));
			Assert.True(MatrixClauseColumnThreasholdValue.Exists(x => x.Id == kept[1]));
			Assert.True(MatrixClauseColumnThreasholdValue.Exists(x => x.Id == kept[2]));
		}

		/// <summary>
		/// Матрица со всеми дочерними строками; ключи в порядке проверки <see cref="Present"/>.
		/// Порог положительного значения может взять заданный ключ.
		/// </summary>
		private static long[] Matrix(long positiveId = 0)
		{
			// The record and its two values hang off the matrix and the record, the clause column
			// hangs off the source and points to two thresholds, and the result column and
			// biomaterial hang off the matrix.
			var matrix = new ResultInterpretationMatrix { Id = Rows.NewId(), IdMethodic = 1, Name = "RIM" };
			matrix.Save();
			var record = new MatrixRecord { Id = Rows.NewId(), IdMatrix = matrix.Id };
			record.Save();
			var resultValue = new MatrixResultValue { Id = Rows.NewId(), IdMatrixRecord = record.Id, IdMatrixResultColumn = 1 };
			resultValue.Save();
			var clauseValue = new MatrixClauseValue { Id = Rows.NewId(), IdMatrixRecord = record.Id, IdMatrixClauseColumn = 1 };
			clauseValue.Save();
			var source = new MatrixSource { Id = Rows.NewId(), IdMatrix = matrix.Id, DeviceResultName = "Ct" };
			source.Save();
			// A positiveId of 0 means a new key from Rows.NewId; any other value is used as is, so
			// Matrix(removed[4]) gives this threshold the same key as the other matrix's source.
			var positive = new MatrixClauseColumnThreasholdValue { Id = positiveId == 0 ? Rows.NewId() : positiveId, ThreasholdValue = 30 };
			positive.Save();
			var negative = new MatrixClauseColumnThreasholdValue { Id = Rows.NewId(), ThreasholdValue = 35 };
			negative.Save();
			var column = new MatrixClauseColumn { Id = Rows.NewId(), IdMatrixSource = source.Id, IdPositiveThreasholdValue = positive.Id, IdNegativeThreasholdValue = negative.Id };
			column.Save();
			var resultColumn = new MatrixResultColumn { Id = Rows.NewId(), IdMatrix = matrix.Id, IdTest = 1 };
			resultColumn.Save();
			// As with TestAvailableValue, no Id is set here; the key read for the returned array
			// comes from Save.
			var biomaterial = new MatrixBiomaterial { IdMatrix = matrix.Id, IdTest = 1 };
			biomaterial.Save();
			// The key order must match the checks in Present: index 4 is the source, 6 and 7 are
			// the positive and negative thresholds, and 9 is the biomaterial.
			return new[] { matrix.Id, record.Id, resultValue.Id, clauseValue.Id, source.Id, column.Id, positive.Id, negative.Id, resultColumn.Id, biomaterial.Id };
		}

		/// <summary>
		/// Returns one flag per key, true where that row still exists, in the order the keys came
		/// from Matrix.
		/// </summary>
		private static bool[] Present(long[] m)
		{
			return new[]
			{
				ResultInterpretationMatrix.Exists(x => x.Id == m[0]),
				MatrixRecord.Exists(x => x.Id == m[1]),
				MatrixResultValue.Exists(x => x.Id == m[2]),
				MatrixClauseValue.Exists(x => x.Id == m[3]),
				MatrixSource.Exists(x => x.Id == m[4]),
				MatrixClauseColumn.Exists(x => x.Id == m[5]),
				MatrixClauseColumnThreasholdValue.Exists(x => x.Id == m[6]),
				MatrixClauseColumnThreasholdValue.Exists(x => x.Id == m[7]),
				MatrixResultColumn.Exists(x => x.Id == m[8]),
				MatrixBiomaterial.Exists(x => x.Id == m[9]),
			};
		}

		[Fact]
		public void MatrixManagerRemovesMatrixWithChildren()
		{
			var removed = Matrix();
			// Порог другой матрицы, чей ключ совпадает с ключом источника удаляемой.
			var kept = Matrix(removed[4]);

			ResultInterpretationMatrixManager.Remove(removed[0]);

			// Assert.False is used as the per-item check, so every one of the ten rows of the
			// removed matrix must be gone.
			Assert.All(Present(removed), Assert.False);
			Assert.All(Present(kept), Assert.True);
		}

		[Fact]
		public void MatrixManagerRemovesListOfMatrices()
		{
			var first = Matrix();
			var second = Matrix();
			// Only first shares a key with kept, but second is removed as well, so the list
			// overload has to remove every matrix in the list.
			var kept = Matrix(first[4]);

			ResultInterpretationMatrixManager.Remove(new List<long> { first[0], second[0] });

			Assert.All(Present(first).Concat(Present(second)), Assert.False);
			Assert.All(Present(kept), Assert.True);
		}
	}
}
