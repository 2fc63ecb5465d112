using System;
using CommonLib;
using DataAccess.Providers;
using DataAccess.Enums;
using DataAccess.Entities;
using SubSonic;

namespace DataAccess.Managers
{
    /// <summary>
    /// Управляет действиями с Тестом.
    /// </summary>
    public class TestManager
    {
        /// <summary>
        /// Удаляет всю информацию о тесте.
        /// </summary>
        /// <param name="idTest">ИД тсета</param>
        public static void Remove(long idTest)
        {
            try
            {
                // TestAvailableValue rows are deleted first so that no row is left referring to
                // the removed test.
                Clear(idTest);

                Test.Delete(o => o.Id == idTest);
            }
            catch (Exception e)
            {
                throw new UnknownException(e);
            }
        }

        /// <summary>
        /// Удаляет всю информацию о тесте.
        /// </summary>
        /// <param name="idTest">ИД тсета</param>
        public static void Clear(long idTest)
        {
            // Clear keeps the Test row itself; only Remove deletes it.
            TestAvailableValue.Delete(o => o.IdTest == idTest);
        }
    }
}
