using System;
using SubSonic.Extensions;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Query;
using SubSonic;

namespace DataAccess.Entities
{
    /// <summary>
    /// Интерфейс описывает класс,производный от BasicIdRecord (т.е. имеющий колонку Id,
    /// а так же состоящий только из одного ключевого поля - Id),
    /// у которого имеется Guid и он однозначно идентифицируется по нему.
    /// Guid - GUID для генерации уникальных идентификаторов
    /// </summary>
    public interface IGuidEntity
    {
        /// <summary>
        /// Held as a string, not System.Guid, so this type checks neither format nor uniqueness.
        /// </summary>
        string Guid { get; set; }
    }
}
