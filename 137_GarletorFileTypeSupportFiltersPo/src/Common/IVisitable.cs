using System;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    /// <summary>
    /// IVisitable is visited applicated vistor defines. This will pass the data to the visitor.
    /// </summary>
    public interface IVisitable : ICloneable
    {
        /// <summary>
        /// Id
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// GetFrameworkContextInfoProperties
        /// </summary>
        /// <returns>FrameworkContextInfoProperties</returns>
        FrameworkContextInfoProperties GetContextInfoProperties();

        /// <summary>
        /// Return list of objects.
        /// </summary>
        /// <returns>IList</returns>
        IList GetItems();

        /// <summary>
        /// Returns list of references.
        /// </summary>
        /// <returns>IList</returns>
        IList GetRefItems();

        /// <summary>
        /// Returns text content of the object.
        /// </summary>
        /// <returns>string</returns>
        string GetTextContent();

        /// <summary>
        /// Returns IDictionary
        /// </summary>
        /// <returns>IDictionary</returns>
        IDictionary<string, string> GetPropertiesAttributes();

        /// <summary>
        /// Returns IList of FrameworkProperties
        /// </summary>
        /// <returns>IList(FrameworkProperties)</returns>
        IList<FrameworkProperties> GetSubStartTagProperties();

        /// <summary>
        /// Returns IList of FrameworkProperties
        /// </summary>
        /// <returns>IList(FrameworkProperties)</returns>
        IList<FrameworkProperties> GetSubEndTagProperties();

        /// <summary>
        /// Returns FrameworkProperties
        /// </summary>
        /// <returns>FrameworkProperties</returns>
        FrameworkProperties GetPlaceholderTagProperties();

        /// <summary>
        /// Returns XML defined in the VisitBuildOutput.
        /// </summary>
        /// <param name="resource">IVisitable</param>
        /// <returns>string</returns>
        string GetXml(IVisitable resource);

        /// <summary>
        /// Returns hashtable, which are styles to apply.
        /// </summary>
        /// <returns>Hashtable</returns>
        Hashtable GetStyles();

        /// <summary>
        /// Returns to start tag.
        /// </summary>
        /// <returns>FrameworkProperties</returns>
        FrameworkProperties GetStartTagProperties();

        /// <summary>
        /// Gets EndTag properties of Framework
        /// </summary>
        /// <returns>FrameworkProperties</returns>
        FrameworkProperties GetEndTagProperties();

        /// <summary>
        /// Visitor visits the data.
        /// </summary>
        /// <param name="visitor">IVisitor</param>
        void Accept(IVisitor visitor);

        /// <summary>
        /// Visitor visits the Source and Target data.
        /// </summary>
        /// <param name="dualVisitor">IDualVisitor</param>
        /// <param name="targetObject">IVisitable</param>
        void Accept(IDualVisitor dualVisitor, IVisitable targetObject);

        /// <summary>
        /// Visitor visitor data and processes the repetaitive steps. The default is empty method. It
        /// must be called before visit.
        /// </summary>
        /// <param name="resource">IVisitable</param>
        void Preprocess(IVisitable resource);

        /// <summary>
        /// Post visitor visitor the data and processes the repetitive steps. The default one is empty method.
        /// It must be called after visit.
        /// </summary>
        /// <param name="visitor">IVisitor</param>
        void PostProcess(IVisitor visitor);

        /// <summary>
        /// Returns attribute value by the name.
        /// </summary>
        /// <param name="attributeName">string</param>
        /// <returns>string</returns>
        string GetAttributeValueByName(string attributeName);

        /// <summary>
        /// Set attribute value by the name.
        /// </summary>
        /// <param name="attributeName">string</param>
        /// <param name="value">string</param>
        void SetAttributeValueByName(string attributeName, string value);

        /// <summary>
        /// Merges target object with source object.
        /// </summary>
        /// <param name="resource">IVisitable</param>
        void Merge(IVisitable resource);

        /// <summary>
        /// StartOfResource
        /// </summary>
        /// <param name="visitor">IVisitor</param>
        void StartOfResource(IVisitor visitor);

        /// <summary>
        /// EndOfResource
        /// </summary>
        /// <param name="visitor">IVisitor</param>
        void EndOfResource(IVisitor visitor);

        /// <summary>
        /// ApplySetting
        /// </summary>
        /// <param name="settings">Settings</param>
        void ApplySetting(Settings settings);

        /// <summary>
        /// Returns IList of formatting end tag FrameworkProperties
        /// </summary>
        /// <returns>IList(FrameworkProperties)</returns>
        IList<FrameworkProperties> GetFormattingEndTagProperties();
    }
}
