using System.Collections;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// All document objects should implement the IVisitable interface.
    /// Document object related operations (e.g. build, parse, translate)
    /// are implemented in object's associated visitor.
    /// </summary>
    public interface IVisitable : System.ICloneable
    {
        /// <summary>
        /// Id associated to the current resource extracted from Inline tag
        /// property, such as Embedding.Id
        /// </summary>
        string Id { get; set; }

        // Returns the FrameworkContextInfoData object reference
        FrameworkContextInfoProperties GetContextInfoProperties();

        // Returns all data list items
        IList GetItems();

        // Returns all referenced data list items
        IList GetRefItems();

        /// <summary>
        /// Returns content between start tag and end tag
        /// </summary>
        /// <returns>Text section</returns>
        string GetTextContent();

        // Returns an IDictionary object of all basic attributes
        IDictionary<string, string> GetPropertiesAttributes();

        // Returns an IList object of sub start tags props
        IList<FrameworkProperties> GetSubStartTagProperties();

        // Returns an IList object of sub end tags props
        IList<FrameworkProperties> GetSubEndTagProperties();

        // Returns a framework start tag props for placeholder;
        FrameworkProperties GetPlaceholderTagProperties();

        // Returns a xml representation of the object
        string GetXml(IVisitable resource);

        // Returns an Hashtable object of all styles
        Hashtable GetStyles();

        // Returns a framework start tag props
        FrameworkProperties GetStartTagProperties();

        // Returns a framework end tag props
        FrameworkProperties GetEndTagProperties();

        // An Accept method implemented in a derived class must call
        // the VisitStartOfElement method followed by the VisitEndOfElement
        // method on the provided IVisitor instance, providing itself to them.
        void Accept(IVisitor visitor);

        // Accepts dual visitor
        // Divide the compare logic on the object instance
        void Accept(IDualVisitor dualVisitor, IVisitable resource);

        // Preprocess the object, add extra information before visiting the
        // object
        void Preprocess(IVisitable resource, IVisitor visitor = null);

        // Postprocess the object, remove extra data after visiting the 
        // object
        void PostProcess(IVisitor visitor);

        // Gets the attribute value according to specified attribute name
        string GetAttributeValueByName(string attributeName);

        // Sets the attribute value
        void SetAttributeValueByName(string attributeName, string value);
        /// <summary>
        /// This overload takes an object value where the other takes a string; callers pick one by
        /// argument type at compile time.
        /// </summary>
        void SetAttributeValueByName(string attributeName, object value);

        // Merges object
        void Merge(IVisitable resource);

        // Start visiting the resource header
        void StartOfResource(IVisitor visitor);

        // End visiting the resource header
        void EndOfResource(IVisitor visitor);

        // Apply FrameworkContextInfo settings
        void ApplySetting(Settings settings);

        // Returns an IList object of sub end tags props
        IList<FrameworkProperties> GetFormattingEndTagProperties();
    }
}
