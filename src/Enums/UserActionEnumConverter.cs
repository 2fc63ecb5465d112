/*
 * Maps a UserAction value to its localized display text from the project resources, through the
 * BasicEnumConverter base. Delete, Create and Modify each have a text, and any other value gives
 * an empty string.
 */
using System.Linq.Expressions;
using SubSonic;
using SubSonic.Query;
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class UserActionEnumConverter : BasicEnumConverter<UserActionEnumConverter, UserAction>
    {
        public override string ConvertToString( UserAction value )
        {
            switch( value )
            {
                case UserAction.Delete: return Resources.UserAction_Delete;
                case UserAction.Create: return Resources.UserAction_Create;
                case UserAction.Modify: return Resources.UserAction_Modify;
                default: return "";
            }
        }
    }
}
