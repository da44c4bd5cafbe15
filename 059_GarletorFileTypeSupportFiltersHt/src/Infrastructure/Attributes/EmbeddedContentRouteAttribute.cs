using System;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure.Attributes
{
    /// <summary>
    /// Marks a route handler that takes part in processing embedded content.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal class EmbeddedContentRouteAttribute : Attribute
    {
    }
}
