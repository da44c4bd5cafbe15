using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// The text defaults of the preferences, with the character formatting they give text that sets none.
    /// </summary>
    public class CTextDefault : AFormatingStyle
    {
        public CTextDefault(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public CCharStyle CCharStyle { get; set; }
    }
}
