namespace Garletor.LanguagePlatform.TranslationMemoryTools
{
    /// <summary>
    /// How <see cref="TUConverter"/> builds a translation unit from a segment pair.
    /// </summary>
    public class LinguaTuBuilderSettings
    {
        /// <summary>Text only: no tags.</summary>
        public bool StripTags { get; set; }

        /// <summary>The text of locked content without the content of its tags.</summary>
        public bool ExcludeTagsInLockedContentText { get; set; }

        /// <summary>Tracked changes not accepted are kept, both their inserted and their deleted content, marked by tags.</summary>
        public bool IncludeTrackChanges { get; set; }

        /// <summary>Tracked changes taken as accepted: the text as it reads once they are.</summary>
        public bool AcceptTrackChanges { get; set; }

        /// <summary>The tags of the source and of the target with the same tag id share an alignment anchor.</summary>
        public bool AlignTags { get; set; }
    }
}
