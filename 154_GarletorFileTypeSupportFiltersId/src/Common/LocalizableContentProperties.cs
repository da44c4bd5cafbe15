namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    /// <summary>
    /// A text inside a tag's content that is translated: where it starts in the content, how long it is and the context
    /// it is shown in.
    /// </summary>
    public class LocalizableContentProperties
    {
        public LocalizableContentProperties(int startOffset, int length, string contextCode)
        {
            StartOffset = startOffset;
            Length = length;
            ContextCode = contextCode;
        }

        public int StartOffset { get; }

        public int Length { get; }

        /// <summary>The code of the context (<c>CustomContextCodes</c>).</summary>
        public string ContextCode { get; }
    }
}
