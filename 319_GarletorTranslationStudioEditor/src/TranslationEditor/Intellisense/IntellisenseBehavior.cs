namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// The values of <see cref="Api.Editor.IImeIntellisenseBehaviorConfiguration.IntellisenseBehavior"/>: whether
    /// suggestions wait for an input method's text to be confirmed, or come as it is composed.
    /// </summary>
    public static class IntellisenseBehavior
    {
        public const int ConfirmedInput = 0;

        public const int IntellisenseWindow = 1;
    }
}
