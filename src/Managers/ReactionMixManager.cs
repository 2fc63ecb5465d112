using System;
using CommonLib;
using DataAccess.Entities;

namespace DataAccess.Managers
{
    /// <summary>
    /// Менеджер для работы с приготовлениями для реакции
    /// </summary>
    public class ReactionMixManager
    {
        /// <summary>
        /// Удаление приготовления для реакции
        /// </summary>
        /// <param name="idReactionMix">ID приготовления для реакции</param>
        public static void Remove(long idReactionMix)
        {
            try
            {
                // Channels of the mix are removed before the mix, so no channel keeps the
                // IdReactionMix of a deleted mix.
                Clear(idReactionMix);
                ReactionMix.Delete(o => o.Id == idReactionMix);
            }
            catch (Exception e)
            {
                throw new UnknownException(e);
            }
        }

        /// <summary>
        /// Очистка
        /// </summary>
        /// <param name="idReactionMix">ID приготовления для реакции</param>
        public static void Clear(long idReactionMix)
        {
            // Deletes every channel of the mix but keeps the mix itself; a mix with no channels is
            // not an error.
            Channel.Delete(o => o.IdReactionMix == idReactionMix);
        }
    }
}
