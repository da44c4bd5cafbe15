namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags
{
    /// <summary>
    /// One piece of cue text as split by VttTagParser: plain text or a single tag.
    /// </summary>
    internal interface IToken
    {
        string Content { get; }
    }
}
