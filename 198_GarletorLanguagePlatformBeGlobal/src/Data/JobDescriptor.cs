/*
 * Identifies a submitted job by its id, translation signature and polling URI.
 */
using System;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Data
{
    public class JobDescriptor
    {
        /// <summary>
        /// The string is parsed with new Uri, so it must be an absolute URI; a relative path throws
        /// UriFormatException.
        /// </summary>
        public JobDescriptor(int id, string signature, string pollingPath) :
            this(id, signature, new Uri(pollingPath))
        {
        }

        public JobDescriptor(int id, string signature, Uri pollingPath)
        {
            JobId = id;
            TranslationSignature = signature;
            PollingPath = pollingPath;
        }

        public int JobId { get; set; }

        public string TranslationSignature { get; set; }

        public Uri PollingPath { get; set; }
    }
}
