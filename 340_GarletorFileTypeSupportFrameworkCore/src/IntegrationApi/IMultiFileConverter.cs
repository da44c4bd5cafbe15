using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Converts files (native to bilingual, bilingual to native, or bilingual to bilingual), with bilingual processors in between.
    /// </summary>
    public interface IMultiFileConverter : IBilingualProcessorContainer
    {
        event EventHandler<BatchProgressEventArgs> Progress;

        event EventHandler<MessageEventArgs> Message;

        IDocumentItemFactory ItemFactory { get; set; }

        /// <summary>
        /// The extractors of the files the converter reads, in order.
        /// </summary>
        System.Collections.Generic.IEnumerable<IFileExtractor> Extractors { get; }

        /// <summary>
        /// Takes the extractor of a file out of the conversion (e.g. after it parsed, so the converter holds its file
        /// no longer).
        /// </summary>
        void RemoveExtractor(IFileExtractor extractor);

        /// <summary>
        /// Objects the components of the conversion share, by id.
        /// </summary>
        ISharedObjects SharedObjects { get; }

        Pair<Language, DetectionLevel> DetectedSourceLanguage { get; }

        Pair<Language, DetectionLevel> DetectedTargetLanguage { get; }

        /// <summary>
        /// Runs the conversion.
        /// </summary>
        void Parse();
    }
}
