/*
 * Placement states of methodic, serie, controls, calibrators and reagents, converted through
 * ReagentsStateEnumConverter.
 */
using System.ComponentModel;

namespace DataAccess.Enums
{
    [TypeConverter(typeof(ReagentsStateEnumConverter))]
    public enum ReagentsState
    {
        /// <summary>
        /// Explicit zero makes this the default value; later members count up by one.
        /// </summary>
        MethodicNotPlaced = 0,
        SerieNotSelected,
        RequiredControlsNotPlaced,
        NotRequiredControlsNotPlaced,
        RequiredCalibratorsNotPlaced,
        ConditionnalyRequiredCalibratorsNotPlaced,
        OnlyReagentsPlaced,
        AllNeededPlaced
    }
}
