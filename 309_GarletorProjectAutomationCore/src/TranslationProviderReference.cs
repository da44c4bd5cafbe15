using System;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A translation provider (a translation memory or a machine translation service) by its
    /// address and the state its plug-in keeps.
    /// </summary>
    public class TranslationProviderReference
    {
        public TranslationProviderReference(Uri uri)
            : this(uri, null, true)
        {
        }

        public TranslationProviderReference(Uri uri, string state, bool enabled)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }
            Uri = uri;
            State = state;
            Enabled = enabled;
        }

        /// <summary>
        /// A reference to a translation memory file.
        /// </summary>
        public TranslationProviderReference(string filePath)
            : this(new Uri("sdltm." + new Uri(System.IO.Path.GetFullPath(filePath)).AbsoluteUri), null, true)
        {
        }

        public Uri Uri { get; private set; }

        public string State { get; set; }

        public bool Enabled { get; set; }
    }
}
