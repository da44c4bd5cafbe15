using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// A tag of a document segment under the name it has in the segment's XML (Id), so that the tag can be put back
    /// where a translation names it.
    /// </summary>
    public class TagMapping
    {
        public IAbstractMarkupData MarkupData { get; set; }
        public string TextEquivalent { get; set; }
        public string Id { get; set; }
        public string TagId { get; set; }
        public int Index { get; set; }
    }
}
