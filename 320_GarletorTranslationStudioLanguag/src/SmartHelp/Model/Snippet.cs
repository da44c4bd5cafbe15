using System;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp.Model
{
    /// <summary>
    /// A passage of a knowledge base article that an answer cites, with the article's title and address.
    /// </summary>
    public class Snippet
    {
        public string Title { get; set; }

        public Uri Link { get; set; }

        public string Content { get; set; }
    }
}
