/*
 * Deletes one matrix clause column along with the two threshold value rows it refers to. The
 * column is read first so its negative and positive threshold ids are kept after the column row is
 * gone. Any failure is rethrown wrapped in UnknownException.
 */
using System;
using CommonLib;
using DataAccess.Entities;

namespace DataAccess.Managers
{
    class ResultInterpretationMatrixClauseColumnManager
    {
        public static void Remove(long idResultInterpretationMatrixClauseColumn)
        {
            try
            {
                // If no column has this id, both threshold ids stay null, so only the column
                // delete runs.
                var resultInterpretationMatrixClauseColumn = MatrixClauseColumn.SingleOrDefault(o => o.Id == idResultInterpretationMatrixClauseColumn);
                long? idNegativeThreasholdValue = null;
                long? idPositiveThreasholdValue = null;
                if (resultInterpretationMatrixClauseColumn != null)
                {
                    idNegativeThreasholdValue = resultInterpretationMatrixClauseColumn.IdNegativeThreasholdValue;
                    idPositiveThreasholdValue = resultInterpretationMatrixClauseColumn.IdPositiveThreasholdValue;
                }
                // The column row is removed before the threshold rows it referenced.
                MatrixClauseColumn.Delete(o => o.Id == idResultInterpretationMatrixClauseColumn);

                // Each threshold row is deleted only if the column named one. For example, a
                // column with only a positive id skips this line and runs the next.
                if (idNegativeThreasholdValue != null) MatrixClauseColumnThreasholdValue.Delete(o => o.Id == idNegativeThreasholdValue.Value);
                if (idPositiveThreasholdValue != null) MatrixClauseColumnThreasholdValue.Delete(o => o.Id == idPositiveThreasholdValue.Value);
            }
            catch (Exception e)
            {
                throw new UnknownException(e);
            }
        }
    }
}
