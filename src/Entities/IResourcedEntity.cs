using System;
namespace DataAccess.Entities
{
    /// <summary>
    /// Entities that carry a nullable resource id; null means no resource is linked.
    /// </summary>
    public interface IResourcedEntity
    {
        /// <summary>
        /// Идентификатор ресурса для локализации запросов
        /// </summary>
        Nullable<long> IdResource { get; set; }
    }
}
