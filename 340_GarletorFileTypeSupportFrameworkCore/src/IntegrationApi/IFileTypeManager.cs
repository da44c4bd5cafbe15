using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Knows the file type definitions, finds the one for a file, builds the framework's parts of file type components
    /// and the converters between native and bilingual files.
    /// </summary>
    public interface IFileTypeManager
    {
        /// <summary>
        /// The definitions in the order they are tried.
        /// </summary>
        IFileTypeDefinition[] FileTypeDefinitions { get; }

        /// <summary>
        /// The settings the file types read their settings from.
        /// </summary>
        ISettingsBundle SettingsBundle { get; set; }

        /// <summary>
        /// The definition of the program's own bilingual file type, that files are converted to.
        /// </summary>
        IFileTypeDefinition DefaultBilingualFileTypeDefinition { get; }

        IFileTypeDefinition FindFileTypeDefinition(FileTypeDefinitionId id);

        void AddFileTypeDefinition(IFileTypeDefinition definition);

        void InsertFileTypeDefinition(int index, IFileTypeDefinition definition);

        void RemoveFileTypeDefinition(IFileTypeDefinition definition);

        void ClearFileTypeDefinitions();

        IFileTypeDefinition CreateFileTypeDefinition(IFileTypeComponentBuilder componentBuilder, FileTypeProfile profile);

        IFileTypeDefinition CreateFileTypeDefinition(string fileTypeDefinitionId, FileTypeProfile profile);

        /// <summary>
        /// The first definition, in order, that is enabled, whose file name pattern the file matches and whose sniffer
        /// supports the file, with what the sniffer found; null when none supports it. The sniffers' messages go to the
        /// handler, where one is given.
        /// </summary>
        Pair<IFileTypeDefinition, SniffInfo> GetBestMatchingFileTypeDefinition(string nativeFilePath, EventHandler<MessageEventArgs> messageHandler);

        Pair<IFileTypeDefinition, SniffInfo> GetBestMatchingFileTypeDefinition(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter);

        IFileTypeInformation BuildFileTypeInformation();

        IPreviewSetsFactory BuildPreviewSetsFactory();

        IQuickTagsFactory BuildQuickTagsFactory();

        IVerifierCollection BuildVerifierCollection();

        IFileExtractor BuildFileExtractor(IBilingualParser parser, IFileTypeComponentBuilder componentBuilder);

        IFileExtractor BuildFileExtractor(INativeExtractor nativeExtractor, IFileTypeComponentBuilder componentBuilder);

        INativeExtractor BuildNativeExtractor(INativeFileParser parser);

        INativeGenerator BuildNativeGenerator(INativeFileWriter writer);

        IFileGenerator BuildFileGenerator(IBilingualWriter writer);

        IFileGenerator BuildFileGenerator(INativeGenerator nativeGenerator);

        /// <summary>
        /// A converter from native files to a bilingual document, with the generator to write it.
        /// </summary>
        IMultiFileConverter GetConverterToBilingual(string[] nativeFilePaths, IBilingualDocumentGenerator bilingualGenerator, EventHandler<MessageEventArgs> messageHandler, Language suggestedSourceLanguage = null);

        /// <summary>
        /// The same, with the suggested source language as a culture; null lets the filters take the language from the
        /// file.
        /// </summary>
        IMultiFileConverter GetConverterToBilingual(string[] nativeFilePaths, IBilingualDocumentGenerator bilingualGenerator, EventHandler<MessageEventArgs> messageHandler, System.Globalization.CultureInfo suggestedSourceLanguage);

        /// <summary>
        /// A converter from native files to a bilingual document in the default bilingual format.
        /// </summary>
        IMultiFileConverter GetConverterToDefaultBilingual(string[] nativeFilePaths, string bilingualOutputFilePath, Language targetLanguage, Codepage suggestedCodepage, EventHandler<MessageEventArgs> messageHandler);

        /// <summary>
        /// A converter from native files, read as in the source language given where sniffing finds none, to a
        /// bilingual document in the default bilingual format.
        /// </summary>
        IMultiFileConverter GetConverterToDefaultBilingual(string[] nativeFilePaths, string bilingualOutputFilePath, System.Globalization.CultureInfo suggestedSourceLanguage, Codepage suggestedCodepage, EventHandler<MessageEventArgs> messageHandler);

        /// <summary>
        /// A converter from the content a parser reads to a bilingual document in the default bilingual format.
        /// </summary>
        IMultiFileConverter GetConverterToDefaultBilingual(IBilingualParser parser, string bilingualOutputFilePath);

        /// <summary>
        /// A converter that reads the file through the file type that supports it, with no output of its own: the
        /// processors added to it see the content.
        /// </summary>
        IMultiFileConverter GetConverter(string filePath, EventHandler<MessageEventArgs> messageHandler);

        /// <summary>
        /// A converter from a bilingual document to native files, each written beside the bilingual document under
        /// the name its file type proposes (the original file's name).
        /// </summary>
        IMultiFileConverter GetConverterToNative(string bilingualFilePath, EventHandler<MessageEventArgs> messageHandler);

        /// <summary>
        /// A converter from a bilingual document to native files, each written in the output folder under the name its
        /// file type proposes (the original file's name).
        /// </summary>
        IMultiFileConverter GetConverterToNative(string bilingualFilePath, string outputFolder, EventHandler<MessageEventArgs> messageHandler);
    }
}
