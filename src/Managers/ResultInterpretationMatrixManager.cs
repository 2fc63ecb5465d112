/*
 * Deletes result interpretation matrices together with the rows that depend on them, using
 * SubSonic delete and select queries on a ROTOR_DB_dboDB provider. Remove for one id calls Clear
 * to strip the dependent rows and then deletes the matrix row. Remove for a list repeats the same
 * cascade as set-based IN subqueries over all given matrix ids. Both paths follow one order:
 * record values before records, threshold ids read before clause columns, clause columns before
 * threshold values, sources late, and matrix rows last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using DataAccess.Entities;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Managers
{
    public class ResultInterpretationMatrixManager
    {
        /// <summary>
        /// Any exception, including one thrown inside Clear, is wrapped in UnknownException.
        /// </summary>
        public static void Remove(long idMatrix)
        {
            try
            {
                // Clear runs first, so the matrix row is deleted only after everything attached to
                // it is gone.
                Clear(idMatrix);
                ResultInterpretationMatrix.Delete(o => o.Id == idMatrix);
            }
            catch (Exception e)
            {
                throw new UnknownException(e);
            }
        }

        public static void Remove(List<long> matrixIds)
        {
            // An empty list returns at once, before a provider is created or any query is built.
            if (matrixIds.Count == 0) return;

            try
            {
                // One provider instance serves every query below.
                var provider = new ROTOR_DB_dboDB().Provider;

                // Clause values are matched through the records of these matrices, so they must go
                // before the records; once the records are deleted, this subquery would match
                // nothing.
                new SubSonic.Query.Delete<MatrixClauseValue>(provider).Where(MatrixClauseValuesTable.IdMatrixRecordColumn).
                     In(new SubSonic.Query.Select(provider, MatrixRecordsTable.IdColumn).From<MatrixRecord>().Where(
                          MatrixRecordsTable.IdMatrixColumn).In(matrixIds)).Execute();

                // Result values are matched through the same record subquery, so they also run
                // before the record delete.
                new SubSonic.Query.Delete<MatrixResultValue>(provider).Where(
                     MatrixResultValuesTable.IdMatrixRecordColumn).
                     In(new SubSonic.Query.Select(provider, MatrixRecordsTable.IdColumn).From<MatrixRecord>().Where(
                          MatrixRecordsTable.IdMatrixColumn).In(matrixIds)).Execute();

                new SubSonic.Query.Delete<MatrixRecord>(provider).Where(MatrixRecordsTable.IdMatrixColumn).In(
                     matrixIds).Execute();

                // The threshold value ids are read while the clause columns still exist, because
                // those columns are the only link from a matrix to its threshold values. Each
                // matched column adds one id, so three columns give a list of three ids, and
                // duplicates are kept.
                var idPositiveThreasholdValue = new SubSonic.Query.Select(provider, MatrixClauseColumnsTable.IdPositiveThreasholdValueColumn).From<MatrixClauseColumn>().Where(
                  MatrixClauseColumnsTable.IdMatrixSourceColumn).In(
                  new SubSonic.Query.Select(provider, MatrixSourcesTable.IdColumn).From<MatrixSource>().Where(MatrixSourcesTable.IdMatrixColumn).In(matrixIds))
                  .ToList<MatrixClauseColumn>().Select(o=>o.IdPositiveThreasholdValue).ToList();

                // Same read for the negative threshold ids, which are also taken before the
                // columns are deleted.
                var idNegativeThreasholdValue = new SubSonic.Query.Select(provider, MatrixClauseColumnsTable.IdNegativeThreasholdValueColumn).From<MatrixClauseColumn>().Where(
                  MatrixClauseColumnsTable.IdMatrixSourceColumn).In(
                  new SubSonic.Query.Select(provider, MatrixSourcesTable.IdColumn).From<MatrixSource>().Where(MatrixSourcesTable.IdMatrixColumn).In(matrixIds))
                  .ToList<MatrixClauseColumn>().Select(o => o.IdNegativeThreasholdValue).ToList();

                 // Clause columns are found through the sources of these matrices.
                 new SubSonic.Query.Delete<MatrixClauseColumn>(provider).Where(
                    MatrixClauseColumnsTable.IdMatrixSourceColumn).In(
                    new SubSonic.Query.Select(provider, MatrixSourcesTable.IdColumn).From<MatrixSource>().Where(MatrixSourcesTable.IdMatrixColumn).In(matrixIds)).Execute();

                // The Count checks skip the delete when no clause columns matched, so no query
                // with an empty IN list is run.
                if(idPositiveThreasholdValue.Count > 0)
                    new SubSonic.Query.Delete<MatrixClauseColumnThreasholdValue>(provider).Where(
                        MatrixClauseColumnThreasholdValuesTable.IdColumn).In(idPositiveThreasholdValue).Execute();

                if (idNegativeThreasholdValue.Count > 0)
                    new SubSonic.Query.Delete<MatrixClauseColumnThreasholdValue>(provider).Where(
                        MatrixClauseColumnThreasholdValuesTable.IdColumn).In(idNegativeThreasholdValue).Execute();
               
                // Result columns carry the matrix id directly, so no subquery is needed.
                new SubSonic.Query.Delete<MatrixResultColumn>(provider).Where(MatrixResultColumnsTable.IdMatrixColumn).In(matrixIds).Execute();

                // Sources go after clause columns, because the column step and the threshold id
                // reads locate their rows through sources of these matrices.
                new SubSonic.Query.Delete<MatrixSource>(provider).Where(MatrixSourcesTable.IdMatrixColumn).In(matrixIds).Execute();

                new SubSonic.Query.Delete<MatrixBiomaterial>(provider).Where(MatrixBiomaterialsTable.IdMatrixColumn).In(matrixIds).Execute();

                // Matrix rows go last, after every table that refers to them has been emptied.
                new SubSonic.Query.Delete<ResultInterpretationMatrix>(provider).Where(ResultInterpretationMatricesTable.IdColumn).In(
                  matrixIds).Execute();
            }
            catch (Exception e)
            {
                // Callers only see UnknownException, with the original exception inside it.
                throw new UnknownException(e);
            }
        }

        /// <summary>
        /// Removes everything attached to one matrix but keeps the matrix row. Unlike Remove, it
        /// does not wrap exceptions, so failures reach the caller as they are.
        /// </summary>
        public static void Clear(long idMatrix)
        {
            // Runs the same cascade as the list form of Remove, but each filter is a lambda on one
            // matrix id instead of an IN list.
            var provider = new ROTOR_DB_dboDB().Provider;

            new SubSonic.Query.Delete<MatrixClauseValue>(provider).Where(MatrixClauseValuesTable.IdMatrixRecordColumn).
                 In(new SubSonic.Query.Select(provider, MatrixRecordsTable.IdColumn).From<MatrixRecord>().Where<MatrixRecord>(
                   o => o.IdMatrix == idMatrix)).Execute();
            new SubSonic.Query.Delete<MatrixResultValue>(provider).Where(
                 MatrixResultValuesTable.IdMatrixRecordColumn).
                 In(new SubSonic.Query.Select(provider, MatrixRecordsTable.IdColumn).From<MatrixRecord>().Where<MatrixRecord>(
                   o => o.IdMatrix == idMatrix)).Execute();

            // Records are deleted only after both value tables, which find their rows through
            // them.
            new SubSonic.Query.Delete<MatrixRecord>(provider).Where<MatrixRecord>(o => o.IdMatrix == idMatrix).Execute();


            // The ids are read before the clause column delete at the next step, which removes the
            // only rows that hold them.
            var idPositiveThreasholdValue = new SubSonic.Query.Select(provider, MatrixClauseColumnsTable.IdPositiveThreasholdValueColumn).From<MatrixClauseColumn>().Where(
                MatrixClauseColumnsTable.IdMatrixSourceColumn).In(
                new SubSonic.Query.Select(provider, MatrixSourcesTable.IdColumn).From<MatrixSource>().Where<MatrixSource>(o => o.IdMatrix == idMatrix))
                .ToList<MatrixClauseColumn>().Select(o => o.IdPositiveThreasholdValue).ToList();

            var idNegativeThreasholdValue = new SubSonic.Query.Select(provider, MatrixClauseColumnsTable.IdNegativeThreasholdValueColumn).From<MatrixClauseColumn>().Where(
                MatrixClauseColumnsTable.IdMatrixSourceColumn).In(
                new SubSonic.Query.Select(provider, MatrixSourcesTable.IdColumn).From<MatrixSource>().Where<MatrixSource>(o => o.IdMatrix == idMatrix))
                .ToList<MatrixClauseColumn>().Select(o => o.IdNegativeThreasholdValue).ToList();

            new SubSonic.Query.Delete<MatrixClauseColumn>(provider).Where(
                   MatrixClauseColumnsTable.IdMatrixSourceColumn).In(
                   new SubSonic.Query.Select(provider, MatrixSourcesTable.IdColumn).From<MatrixSource>().Where<MatrixSource>(o => o.IdMatrix == idMatrix)).Execute();

            // When the matrix has no clause columns, the lists are empty and these deletes are
            // skipped.
            if (idPositiveThreasholdValue.Count > 0)
                new SubSonic.Query.Delete<MatrixClauseColumnThreasholdValue>(provider).Where(
                    MatrixClauseColumnThreasholdValuesTable.IdColumn).In(idPositiveThreasholdValue).Execute();

            if (idNegativeThreasholdValue.Count > 0)
                new SubSonic.Query.Delete<MatrixClauseColumnThreasholdValue>(provider).Where(
                    MatrixClauseColumnThreasholdValuesTable.IdColumn).In(idNegativeThreasholdValue).Execute();
           
            new SubSonic.Query.Delete<MatrixResultColumn>(provider).Where<MatrixResultColumn>(o => o.IdMatrix == idMatrix).Execute();

            // Sources are deleted after the clause columns and the threshold id reads, which reach
            // their rows through these sources.
            new SubSonic.Query.Delete<MatrixSource>(provider).Where<MatrixSource>(o => o.IdMatrix == idMatrix).Execute();

            new SubSonic.Query.Delete<MatrixBiomaterial>(provider).Where<MatrixBiomaterial>(o => o.IdMatrix == idMatrix).Execute();
        }
    }
}
