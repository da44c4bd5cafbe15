using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
    /// <summary>
    /// Sub-segments that lie in the value of a tag's attribute.
    /// </summary>
    internal static class PropertiesFactoryExtensions
    {
        /// <summary>
        /// The sub-segment over the value of the attribute in the tag text: it starts after the
        /// opening quote and spans the value as written.
        /// </summary>
        public static ISubSegmentProperties CreateSubSegmentProperties(this IPropertiesFactory factory, string tagText, string attribute)
        {
            int start = tagText.IndexOf(attribute + "=\"", System.StringComparison.Ordinal) + attribute.Length + 2;
            int end = tagText.IndexOf('"', start);
            return factory.CreateSubSegmentProperties(start, end - start);
        }
    }
}
