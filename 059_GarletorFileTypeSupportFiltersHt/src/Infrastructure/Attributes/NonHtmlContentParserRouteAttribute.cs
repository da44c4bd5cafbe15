using System;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure.Attributes
{
    /// <summary>
    /// Marks a parser route handler that also gets the entities of content that is not HTML
    /// (inside script and style elements).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal class NonHtmlContentParserRouteAttribute : Attribute
    {
    }
}
