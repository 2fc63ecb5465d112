/*
 * Bit flags: ForMethodics | ForDeviceTasks gives 3, meaning both.
 */
using System;

namespace DataAccess.Enums
{
    [Flags]
    public enum UpdateType
    {
        None = 0,
        ForMethodics = 1,
        ForDeviceTasks = 2
    }

}
