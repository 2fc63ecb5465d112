using System.ComponentModel;

namespace DataAccess.Enums
{
    ///<summary> 
    ///Делает enmum для типа "права пользователя" 
    ///</summary> 
    [TypeConverter(typeof(E_UserRightsTypeConverter))]
    public enum UserRights
    {
        /// <summary>
        /// User is 0, so an unset value grants the lower level.
        /// </summary>
        User,
        Admin
    }
}
