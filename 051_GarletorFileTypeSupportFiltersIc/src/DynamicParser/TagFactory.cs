using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.ContentInfo;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// Makes the contexts and structures the file information (XMP) fields are shown under.
    /// </summary>
    internal static class TagFactory
    {
        /// <summary>
        /// A context of the given type, shown under the code and caption.
        /// </summary>
        public static IContextInfo CreateContextTagForSingleNode(IPropertiesFactory propertiesFactory, string contextType,
            string code, string caption, string description)
        {
            var context = propertiesFactory.CreateContextInfo(contextType);
            context.DisplayCode = code;
            context.DisplayName = caption;
            context.Description = description;
            context.Purpose = ContextPurpose.Information;
            return context;
        }

        /// <summary>
        /// The structure of a tab, under the "Content information" structure.
        /// </summary>
        public static IStructureInfo CreateContextTagFromTab(IPropertiesFactory propertiesFactory, IContextInfo context)
        {
            return propertiesFactory.CreateStructureInfo(context, true, ContentInfoParser.RootStructureInfo);
        }

        /// <summary>
        /// Empty context properties for a field.
        /// </summary>
        public static IContextProperties CreateDefaultContext(IPropertiesFactory propertiesFactory)
        {
            return propertiesFactory.CreateContextProperties();
        }
    }
}
