/*
 * Deletes a matrix record after first clearing the result values and clause values linked to it
 * through IdMatrixRecord.
 */
using System;
using CommonLib;
using DataAccess.Entities;

namespace DataAccess.Managers
{
    public class ResultInterpretationMatrixRecordManager
    {
        public static void Remove(long idResultInterpretationMatrixRecord)
        {
            try
            {
                // Dependent values are removed before the record row itself.
                Clear(idResultInterpretationMatrixRecord);
                MatrixRecord.Delete(o => o.Id == idResultInterpretationMatrixRecord);
            }
            catch (Exception e)
            {
                throw new UnknownException(e);
            }
        }

        /// <summary>
        /// Empties a record but keeps it. Called directly, its errors are not wrapped in
        /// UnknownException.
        /// </summary>
        public static void Clear(long idResultInterpretationMatrixRecord)
        {
            MatrixResultValue.Delete(o => o.IdMatrixRecord == idResultInterpretationMatrixRecord);
            MatrixClauseValue.Delete(o => o.IdMatrixRecord == idResultInterpretationMatrixRecord);
        }
    }
}
