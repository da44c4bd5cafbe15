using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
    /// <summary>
    /// What every illustration read from a Word document has: its ids and name, its kind, its
    /// alternative text and hyperlink, and whether it is hidden or in a non-translatable style.
    /// </summary>
    internal abstract class IllustrationBase
    {
        protected IllustrationBase()
        {
            AlternativeText = new IllustrationAlternativeText();
            Hyperlink = new IllustrationHyperlink();
        }

        /// <summary>
        /// The id of the illustration's non-visual properties (wp:docPr, v:shape id, …).
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The id of the illustration's model in its data part (the model id of a diagram point).
        /// </summary>
        public string ModelId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Null for an illustration of no known kind, such as a text box.
        /// </summary>
        public IllustrationType? IllustrationType { get; set; }

        public IllustrationAlternativeText AlternativeText { get; set; }

        public IllustrationHyperlink Hyperlink { get; set; }

        public bool IsHidden { get; set; }

        public string NonTranslatableStyleName { get; set; }

        public bool HasNonTranslatableStyle => !string.IsNullOrEmpty(NonTranslatableStyleName);

        /// <summary>
        /// The name shown in context information: the illustration's name, else its id, else an
        /// empty string.
        /// </summary>
        public virtual string GetName()
        {
            if (!string.IsNullOrEmpty(Name))
            {
                return Name;
            }

            return Id ?? string.Empty;
        }
    }
}
