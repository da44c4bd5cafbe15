using System;
using System.Globalization;
using System.Xml;
using Garletor.MultiTerm.Client.TerminologyProvider.Entry;
using ILanguage = Garletor.Terminology.TerminologyProvider.Core.ILanguage;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    /// <summary>
    /// <see cref="IFilterDefinition"/> implementation for the MultiTerm provider
    /// </summary>
    internal class MultiTermFilterDefinition : IFilterDefinition
    {
        /// <summary>
        /// Reads the catalog node's attributes. A missing attribute causes a
        /// NullReferenceException, and a non-numeric ObjID causes a FormatException. The filter
        /// name is the node's text.
        /// </summary>
        public MultiTermFilterDefinition( XmlNode catalogXmlNode)
        {
            // A new filter is always inactive until it is explicitly activated.
            Active = false;
            Description = catalogXmlNode.Attributes.GetNamedItem("descr").InnerText;
            ID = Convert.ToInt32( catalogXmlNode.Attributes.GetNamedItem("ObjID").InnerText, CultureInfo.InvariantCulture);
            // Only the value "1" marks a system object.
            IsSystemObject = catalogXmlNode.Attributes.GetNamedItem("IsSystemObject").InnerText == "1";
            Name = catalogXmlNode.InnerText;
            Owner = catalogXmlNode.Attributes.GetNamedItem("owner").InnerText;
            // The filter is read only only when RW is exactly "0". Any other value makes it
            // writable.
            ReadOnly = catalogXmlNode.Attributes.GetNamedItem("RW").InnerText == "0";
        }

        #region IFilterDefinition implementation

        /// <summary>
        /// Indicates whether the filter definition is active
        /// The filter definition must be active in order to be used
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// The product specific content of the filter definition
        /// </summary>
        /// <remarks>For the MultiTerm provider, this returns an XSL stylesheet</remarks>
        public string Content
        {
            // Content is not read from the catalog node. It must be set before Filter is called,
            // otherwise Format throws InvalidOperationException.
            get; set;
        }

        /// <summary>
        /// The description of the filter definition
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// The unique identified for the filter
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// Indicates if the filter definition is a system object
        /// A system level filter definition can never be executed on a hosted termbase
        /// ie. <see cref="MultiTermEntryCollection.Filter"/>
        /// </summary>
        public bool IsSystemObject { get; private set; }

        /// <summary>
        /// The name of the filter definition
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Returns the name of the creator of the Filter definition
        /// </summary>
        public string Owner { get; private set; }

        /// <summary>
        /// Returns <code>true</code> if the filter definition is read only alse <code>false</code>
        /// </summary>
        public bool ReadOnly { get; private set; }

        /// <summary>
        /// Determines if the specified term meets the criteria specified in the filter definition
        /// </summary>
        /// <param name="term">The <see cref="MultiTermEntryTerm"/> to test</param>
        /// <param name="source">The source language as <see cref="ILanguage"/></param>
        /// <param name="target">The target language as <see cref="ILanguage"/></param>
        /// <returns>True if the term meets the criteria, false otherwise</returns>
        public bool Filter( MultiTermEntryTerm term, ILanguage source, ILanguage target)
        {             
            // Passes the stored content, so a null Content surfaces here as
            // InvalidOperationException.
            return FilterDefinitionContentFormatter.Format( term, source, target, Content);
        }

        #endregion IFilterDefinition implementation
    }
}
