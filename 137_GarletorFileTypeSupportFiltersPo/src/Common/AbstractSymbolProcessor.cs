using Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    public abstract class AbstractSymbolProcessor
    {
        /// <summary>
        /// Gets or sets the output instance.
        /// </summary>
        /// <value>The output instance</value>
        public INativeExtractionContentHandler Output
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the settings file
        /// </summary>
        public Settings Settings
        {
            get;set;
        }

        /// <summary>
        /// Gets or sets the insert-as-tag table.
        /// </summary>
        /// <value>
        /// The insert-as-tag table.
        /// </value>
        public System.Collections.Hashtable InsetAsTagTable
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the properties factory.
        /// </summary>
        /// <value>The properties factory.</value>
        public IPropertiesFactory PropertiesFactory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the insert table.
        /// </summary>
        /// <value>
        /// The insert table.
        /// </value>
        public System.Collections.Hashtable InsertTable
        {
            get;
            set;
        }

        public abstract void InitializeInsertTable();

        public abstract void InitializeInsertAsTagTable();

        public abstract void ProcessSymbolInserts(string textContent);

        public abstract string GetEventsString(string tagContent);

        public abstract void ProcessRawContentForSymbol(IVisitable rawContent, IVisitor abstractBuildOutputVisitor);

        protected static string GetInsertType(string tagContent)
        {
            // Reads the name attribute of a char tag in the form written by GetInsertTagContent,
            // so both must keep the same layout.
            return GetAttributeValueFromPlaceholderTag(tagContent, "char", "name=\"");  
        }

        /// <summary>
        /// <para>return a standard formatted placeholder tag</para>
        /// </summary>
        /// <param name="tagName">Placeholder tag name</param>
        /// <returns>a formatted string</returns>
        protected static string GetPlaceholderTagContent(string tagName)
        {
            // Invariant culture keeps the tag text the same on every machine locale.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "<{0}/>", tagName);
        }

        /// <summary>
        /// <para>return a standard formatted insert tag</para>
        /// </summary>
        /// <param name="type">insert type</param>
        /// <returns>a formatted string</returns>
        protected static string GetInsertTagContent(string type)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "<char name=\"{0}\"/>", type);
        }

        protected void OutputText(string text)
        {
            // Needs Output and PropertiesFactory to be set, normally by Initialize(output,
            // settings, propertiesFactory).
            Output.Text(EventsUtil.GetTextProperties(PropertiesFactory , text));
        }

        protected void OutputPlaceholderTag(string tagContent, string displayText)
        {
            Output.InlinePlaceholderTag(EventsUtil.GetInlinePlaceholderTag(PropertiesFactory, tagContent, displayText));
        }

        protected void OutputPlaceholderTag(string tagContent, string displayText, System.Collections.Generic.IDictionary<string, string> customProperties)
        {
            Output.InlinePlaceholderTag(EventsUtil.GetInlinePlaceholderTag(PropertiesFactory, tagContent, displayText, SegmentationType.IncludeWithText, customProperties));
        }

        protected void OutputStructureTag(string tagContent, string displayText)
        {
            Output.StructureTag(EventsUtil.GetStartTagProperties(PropertiesFactory, tagContent, displayText));
        }

        protected static string GetAttributeValueFromPlaceholderTag(string tagContent, string tagName, string attributeName)
        {
            // Ordinal prefix check; a tag that does not start with "<" plus tagName yields an
            // empty string, not null.
            if (!tagContent.StartsWith("<" + tagName, System.StringComparison.Ordinal))
            {
                return string.Empty;
            }

            int index = tagContent.IndexOf(attributeName, System.StringComparison.Ordinal);
            // An attribute missing from the tag also yields an empty string, so callers cannot
            // tell it apart from a wrong tag.
            if (index == -1)
            {
                return string.Empty;
            }
            // The length runs from just after the attribute name to one character before "/>",
            // which drops the closing quote. For tagContent `<char name="x"/>` with attributeName
            // `name="`, the start is 12, "/>" is at 14, and the value is "x" (14 - 12 - 1 = 1).
            string value = tagContent.Substring(index + attributeName.Length, tagContent.IndexOf("/>", System.StringComparison.Ordinal) - (index + attributeName.Length) - 1);
            return value;
        }

        /// <summary>
        /// This overload builds only the insert table; the other overload builds the insert-as-tag
        /// table after storing its dependencies.
        /// </summary>
        public void Initialize()
        {
            InitializeInsertTable();
        }

        /// <summary>
        /// Store the output handler, the file settings and the properties factory
        /// </summary>
        /// <param name="output">Output handler to be stored</param>
        /// <param name="settings">Settings to be stored</param>
        /// <param name="propertiesFactory">Properties factory to be stored</param>
        public void Initialize(
            INativeExtractionContentHandler output,
            Settings settings,
            IPropertiesFactory propertiesFactory)
        {
            Output = output;
            Settings = settings;
            PropertiesFactory = propertiesFactory;
            // Runs last so that an implementation can already use Output, Settings and
            // PropertiesFactory.
            InitializeInsertAsTagTable();
        }
    }
}
