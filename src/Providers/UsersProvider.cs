/*
 * Item provider that lists only users of the user system kind passed to its constructor.
 */
using System.Linq.Expressions;
using DataAccess.Entities;
using DataAccess.Enums;
using Utilities.DataVirtualization;

namespace DataAccess.Providers
{
     public class UsersProvider : ItemsProvider<User>, IBasicSortableItemsProvider
     {
         /// <summary>
         /// Конструктор
         /// </summary>
         /// <param name="userSystem">Тип пользователя</param>
         public UsersProvider(E_UserSystem userSystem)
         {
             // The enum is cast to int once, outside the lambda, so the filter compares UserSystem
             // with a plain int.
             var userSystemInt = (int)userSystem;
             SearchExpression = (o => o.UserSystem == userSystemInt);
         }
     }
}
