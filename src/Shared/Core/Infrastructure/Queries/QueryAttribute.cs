using System;

namespace Shared.Core.Infrastructure.Queries
{
    /// <summary>
    /// Names the data source (a key of the manifest's DataSources) that a query class is sent to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class QueryAttribute : Attribute
    {
        public string DataSourceId { get; set; }
    }
}
