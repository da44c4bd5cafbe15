namespace Garletor.Core.Utilities
{
    /// <summary>
    /// The element names an XML-serializable collection reads and writes: one root element holding the item
    /// elements.
    /// </summary>
    public interface IXmlCollectionSchema
    {
        string RootElementName { get; set; }

        string ItemElementName { get; set; }
    }
}
