using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;

namespace Garletor.FileTypeSupport.Filters.Html.Services
{
    /// <summary>
    /// Finds the parser rule of an element: the first rule with its name whose condition the
    /// element's attributes meet.
    /// </summary>
    internal class ConditionMatchingService
    {
        private readonly HtmlParserSettings _parserSettings;

        public ConditionMatchingService(HtmlParserSettings parserSettings)
        {
            _parserSettings = parserSettings;
        }

        public HtmlParserElement GetHtmlElementSetting(Entity entity)
        {
            return _parserSettings.Elements.FirstOrDefault(element =>
                string.Equals(element.Name, entity.Name, StringComparison.OrdinalIgnoreCase) &&
                element.ConditionExpression.IsMatch(name => entity.Attributes.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase))?.Value));
        }
    }
}
