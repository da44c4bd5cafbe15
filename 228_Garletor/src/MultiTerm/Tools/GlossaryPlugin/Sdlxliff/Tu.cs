namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Sdlxliff
{
    /// <summary>
    /// A translation unit read from a bilingual file: one segment's source and target (as text when the reader strips
    /// tags, else as their XML).
    /// </summary>
    public class Tu
    {
        public string Id { get; set; }

        public string Source { get; set; }

        public string Target { get; set; }
    }
}
