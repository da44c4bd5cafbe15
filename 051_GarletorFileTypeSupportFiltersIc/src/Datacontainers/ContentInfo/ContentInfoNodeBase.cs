using System.Xml;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.ContentInfo;
using Garletor.FileTypeSupport.Filters.Icml.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo
{
    /// <summary>
    /// Represents the base of any type of node in content information.
    /// </summary>
    internal abstract class ContentInfoNodeBase
    {
        /// <summary>
        /// Gets or sets the name of the node.
        /// </summary>
        /// <value>The name of the node.</value>
        public string NodeName { get; set; }

        /// <summary>
        /// Gets or sets the type of the context.
        /// </summary>
        /// <value>The type of the context.</value>
        public string ContextType { get; set; }

        /// <summary>
        /// Gets or sets the additional information.
        /// </summary>
        /// <value>The additional information.</value>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Gets or sets a tab.
        /// </summary>
        protected ContentInfoTabs Tab { get; set; }

        /// <summary>
        /// Gets or sets a caption.
        /// </summary>
        protected string Caption { get; set; }

        /// <summary>
        /// Gets or sets a caption code.
        /// </summary>
        protected string CaptionCode { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentInfoNodeBase"/> class.
        /// </summary>
        /// <param name="tab">The tab.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="code">The code.</param>
        /// <param name="additionalInfo">The additional information.</param>
        protected ContentInfoNodeBase(ContentInfoTabs tab, string caption, string code, string additionalInfo)
        {
            // NodeName and, in this constructor, ContextType are left null; a null ContextType
            // later falls back to Caption.
            Tab = tab;
            Caption = caption;
            CaptionCode = code;
            AdditionalInfo = additionalInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentInfoNodeBase" /> class.
        /// </summary>
        /// <param name="tab">The tab.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="code">The code.</param>
        /// <param name="contextType">The type of the context.</param>
        /// <param name="additionalInfo">The additional information.</param>
        protected ContentInfoNodeBase(
            ContentInfoTabs tab,
            string caption,
            string code,
            string contextType,
            string additionalInfo)
            : this(tab, caption, code, additionalInfo)
        {
            ContextType = contextType;
        }

        /// <summary>
        /// Sets the base context information.
        /// </summary>
        /// <param name="propertiesFactory">The properties factory.</param>
        /// <param name="contextProperties">The context properties.</param>
        protected void SetBaseContextInfo(IPropertiesFactory propertiesFactory, IContextProperties contextProperties)
        {
            // Every single node should be nested to one of this structure:
            // parent Tab -> Content Information [structure] -> node structure.
            IContextInfo context;
            // The shared "Content information" context is built once and reused from the parser's
            // cache for every node.
            if (!ContentInfoParser.CachedContexts.TryGetValue("Content information", out context))
            {
                context = TagFactory.CreateContextTagForSingleNode(
                    propertiesFactory,
                    "content info",
                    "CI",
                    StringResources.ContentInformation,
                    StringResources.FileContentInformation);

                ContentInfoParser.CachedContexts["Content information"] = context;
                // The root structure info is created only once, together with the first creation
                // of the shared context.
                if (ContentInfoParser.RootStructureInfo == null)
                {
                    ContentInfoParser.RootStructureInfo = propertiesFactory.CreateStructureInfo(context, true, null);
                }
            }

            // Contexts are inserted at index 0, so the last insertion ends up first. The final
            // order is field, tab, then content information.
            contextProperties.Contexts.Insert(0, context);

            // Tab contexts are cached per tab by the enum name, so all nodes of one tab share one
            // context and one structure.
            if (!ContentInfoParser.CachedContexts.TryGetValue(Tab.ToString(), out context))
            {
                context = TagFactory.CreateContextTagForSingleNode(
                    propertiesFactory,
                    "content info tab",
                    Tab.GetGroupCode(),
                    Tab.GetGroupCaption(),
                    Tab.GetGroupCaption() + " " + StringResources.Tab);

                ContentInfoParser.CachedContexts[Tab.ToString()] = context;
                // The tab structure is stored under the same key as the context, so the lookup
                // below always finds it once the context is cached.
                ContentInfoParser.TabStructures[Tab.ToString()] = TagFactory.CreateContextTagFromTab(
                    propertiesFactory, 
                    context);
            }

            contextProperties.Contexts.Insert(0, context);
            // The structure info points at the tab's structure rather than at the root, nesting
            // the node under its tab.
            contextProperties.StructureInfo = ContentInfoParser.TabStructures[Tab.ToString()];

            // The field context is created fresh for every node and is never cached, because
            // caption and code differ per node.
            var content = TagFactory.CreateContextTagForSingleNode(
                propertiesFactory,
                ContextType ?? Caption,
                CaptionCode,
                Caption,
                AdditionalInfo + " " + StringResources.Field);
            contextProperties.Contexts.Insert(0, content);
        }

        /// <summary>
        /// Extracts the values.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        public abstract void ExtractValues(XPathNavigator navigator);

        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        public abstract void SetValues(XmlNode xmlNode);

        /// <summary>
        /// Outputs the specified storer.
        /// </summary>
        /// <param name="storer">The storer.</param>
        public abstract void Output(BufferStorer storer);

        /// <summary>
        /// Determines whether instance of this class has value.
        /// </summary>
        /// <returns>True or false.</returns>
        public abstract bool HasValue();
    }
}
