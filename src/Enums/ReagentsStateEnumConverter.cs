/*
 * Maps a ReagentsState value to a localized status message from the project resources, through the
 * BasicEnumConverter base. Every named state has a resource text except MethodicNotPlaced, which,
 * like any unlisted value, yields an empty string.
 */
using System.Linq.Expressions;
using SubSonic;
using SubSonic.Query;
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class ReagentsStateEnumConverter : BasicEnumConverter<ReagentsStateEnumConverter, ReagentsState>
    {
        public override string ConvertToString( ReagentsState value )
        {
            switch( value )
            {
                // MethodicNotPlaced shows no text, the same output as an unknown value.
                case ReagentsState.MethodicNotPlaced: return "";
                case ReagentsState.SerieNotSelected: return Resources.ReagentsState_SerieNotSelected;
                case ReagentsState.RequiredControlsNotPlaced: return Resources.ReagentsState_RequiredControlsNotPlaced;
                // NotRequiredControlsNotPlaced is shown with the resource text keyed
                // ConditionnalyRequiredControlsNotPlaced.
                case ReagentsState.NotRequiredControlsNotPlaced: return Resources.ReagentsState_ConditionnalyRequiredControlsNotPlaced;
                case ReagentsState.RequiredCalibratorsNotPlaced: return Resources.ReagentsState_RequiredCalibratorsNotPlaced;
                case ReagentsState.ConditionnalyRequiredCalibratorsNotPlaced: return Resources.ReagentsState_ConditionnalyRequiredCalibratorsNotPlaced;
                case ReagentsState.OnlyReagentsPlaced: return Resources.ReagentsState_OnlyReagentsPlaced;
                case ReagentsState.AllNeededPlaced: return Resources.ReagentsState_AllNeededPlaced;
                default: return "";
            }
        }
    }
}
