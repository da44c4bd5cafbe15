using System.Xml;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Filters.Icml.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo
{
    /// <summary>
    /// Represents a single content info node.
    /// </summary>
    internal class ContentInfoSingleNode : ContentInfoNodeBase
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public object Description { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentInfoSingleNode"/> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="code">The code.</param>
        /// <param name="additionalInfo">The additional information.</param>
        public ContentInfoSingleNode(string caption, string code, string additionalInfo)
            : base(ContentInfoTabs.Table, caption, code, "x-tm-table-cell", additionalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentInfoSingleNode"/> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="tab">The tab.</param>
        /// <param name="code">The code.</param>
        /// <param name="additionalInfo">The additional information.</param>
        public ContentInfoSingleNode(string caption, ContentInfoTabs tab, string code, string additionalInfo)
            : base(tab, caption, code, additionalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentInfoSingleNode" /> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="tab">The tab.</param>
        /// <param name="code">The code.</param>
        /// <param name="contextType">Type of the context.</param>
        /// <param name="additionalInfo">The additional information.</param>
        public ContentInfoSingleNode(
            string caption,
            ContentInfoTabs tab,
            string code,
            string contextType,
            string additionalInfo)
            : base(tab, caption, code, contextType, additionalInfo)
        {
        }

        /// <summary>
        /// Outputs the specified storer.
        /// </summary>
        /// <param name="storer">The storer.</param>
        /// <param name="contextProperties">The context properties.</param>
        public virtual void Output(
            BufferStorer storer,
            IContextProperties contextProperties)
        {
            // Table nodes get only their column context, which sits under a row context prepared
            // elsewhere, instead of the tab hierarchy.
            if (Tab == ContentInfoTabs.Table)
            {
                // When the tab is the Table, set the table column node as context in the last position.
                // e.g. To right structure --> Parent Tab -> Content Information [structure] -> a row node -> table column node.
                var context = TagFactory.CreateContextTagForSingleNode(
                    storer.PropertiesFactory,
                    ContextType,
                    CaptionCode,
                    Caption,
                    AdditionalInfo + " " + StringResources.Column);
                contextProperties.Contexts.Insert(0, context);
            }
            else
            {
                SetBaseContextInfo(storer.PropertiesFactory, contextProperties);
            }

            contextProperties.Contexts[0].SetMetaData("nodeName", NodeName);
            storer.WriteContext(contextProperties);                        
            // The context is written even when there is no value, so an empty field still appears
            // with its context.
            if (Value != null)
            {
                storer.WriteText(Value);
            }
        }

        /// <summary>
        /// Outputs the specified storer.
        /// </summary>
        /// <param name="storer">The storer.</param>
        public override void Output(BufferStorer storer) => 
            Output(storer, TagFactory.CreateDefaultContext(storer.PropertiesFactory));

        /// <summary>
        /// Extracts the values.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        public override void ExtractValues(XPathNavigator navigator) => Value = navigator.Value;

        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        public override void SetValues(XmlNode xmlNode) => xmlNode.FirstChild.Value = Value;

        /// <summary>
        /// Determines whether instance of this class has value.
        /// </summary>
        /// <returns>true or false.</returns>
        public override bool HasValue() => Value != null;

        /// <summary>
        /// Sets a node value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="newItem">If set to <c>true</c> create a new item.</param>
        public virtual void SetValue(string value, bool newItem) => Value = newItem ? value : (Value ?? string.Empty) + value;

        /// <summary>
        /// Sets a node value.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void SetValue(string value) => SetValue(value, false);

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Clonned instance</returns>
        public virtual ContentInfoSingleNode Clone()
        {
            // Value and Description are not copied; the clone keeps only the identity and context
            // settings.
            return new ContentInfoSingleNode(Caption, Tab, CaptionCode, ContextType, AdditionalInfo) { NodeName = NodeName };
        }
    }
}
