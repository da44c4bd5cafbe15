using System.Xml.Linq;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers
{
    internal static class XElementExtension
    {
        /// <summary>
        /// Safely retrieve the value of an XML attribute (null if the attribute is not present).
        /// </summary>
        public static string SafeAttribute(this XElement element, string name)
        {
            // A null element also gives null rather than throwing, so callers can chain lookups on
            // missing nodes.
            var attribute = element?.Attribute(name);
            // An attribute that is present but empty gives an empty string, not null.
            return attribute?.Value;
        }
    }
}
