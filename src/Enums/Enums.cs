/*
 * Exposes the members of several enums as static Array properties, built by Enum.GetValues on
 * every read.
 */
using System;
using DataAccess.Entities;
using System.Linq.Expressions;
using SubSonic;
using SubSonic.Query;

namespace DataAccess.Enums 
{
      public class Enums
    {
            /// <summary>
            /// The enum types are fully qualified because inside this class each short name refers
            /// to the property of the same name. Each read returns a new array ordered by
            /// underlying value.
            /// </summary>
            public static Array UserRights { get { return Enum.GetValues(typeof(DataAccess.Enums.UserRights)); } }
            public static Array Sex { get { return Enum.GetValues(typeof(DataAccess.Enums.Sex)); } }
            public static Array MethodicStatus { get { return Enum.GetValues(typeof(DataAccess.Enums.MethodicStatus)); } }
            public static Array UserAction { get { return Enum.GetValues(typeof(DataAccess.Enums.UserAction)); } }
            public static Array SerieStatus { get { return Enum.GetValues(typeof(DataAccess.Enums.SerieStatus)); } }
            public static Array OrderRepeatReason { get { return Enum.GetValues(typeof(DataAccess.Enums.OrderRepeatReason)); } }
        
    } 
}
