/*
 * Task statuses, turned into display text by the attached converter; values 1 and 2 have no
 * member.
 */
using System.ComponentModel;
using DataAccess.Enums;

namespace DataAccess.Enums
{
    [TypeConverter(typeof (ReadyDeviceTaskStatusEnumConverter))]
    public enum ReadyDeviceTaskStatus
    {
        New = 0,
        ErrorOnRun = 3
    }
}
