/*
 * Handles bilingual content one file at a time. Each SetFileProperties call looks up the file's
 * type, builds a fresh default generator and chains its processors to its writer. Paragraph units
 * then flow through that chain until FileComplete closes the writer, runs the post-tweakers and
 * records the output path. Initialize must come first, because each file's chain is started with
 * the document properties it stores. Per-file state is cleared at each FileComplete.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// Writes each file of a bilingual document as a native file: through the generator of the file type the file was
    /// converted with, into the output folder, under the name the generator's writer proposes (the original file's
    /// name unless it says otherwise), in the target encoding the file asks for or else its original one. The
    /// generator's post-tweakers run on each file written.
    /// </summary>
    public class NativeFileGenerationHandler : AbstractBilingualContentHandler
    {
        private readonly IFileTypeManager _fileTypeManager;
        private readonly string _outputFolder;
        private readonly List<string> _outputFilePaths = new List<string>();
        /// <summary>
        /// Kept from Initialize and handed to every file's chain, since each file starts a document
        /// of its own.
        /// </summary>
        private IDocumentProperties _documentProperties;
        /// <summary>
        /// The generator, the chain and the output properties belong only to the file currently
        /// being written; they are set in SetFileProperties and cleared in FileComplete.
        /// </summary>
        private IFileGenerator _generator;
        private IBilingualContentHandler _input;
        private INativeOutputFileProperties _outputProperties;

        public NativeFileGenerationHandler(IFileTypeManager fileTypeManager, string outputFolder)
        {
            _fileTypeManager = fileTypeManager;
            _outputFolder = outputFolder;
        }

        /// <summary>
        /// The native files written so far.
        /// </summary>
        public IList<string> OutputFilePaths => _outputFilePaths;

        public override void Initialize(IDocumentProperties documentInfo)
        {
            _documentProperties = documentInfo;
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            var conversionProperties = fileInfo.FileConversionProperties;
            // The file type is found by the id stamped on the file when it was extracted; an
            // unknown id stops the conversion with an exception.
            var definition = _fileTypeManager.FindFileTypeDefinition(conversionProperties.FileTypeDefinitionId);
            if (definition == null)
            {
                throw new FileTypeSupportException(string.Format("No file type '{0}' is known to write '{1}' with.",
                    conversionProperties.FileTypeDefinitionId.Id, conversionProperties.OriginalFilePath));
            }
            // A new generator is built for every file, so no writer state carries over from the
            // previous file.
            _generator = definition.BuildGenerator(GeneratorId.Default);
            var writer = _generator.BilingualWriter;

            // For an original path "C:\in\a.docx", the proposal is "a.docx"; a preferred target
            // encoding is used only when it is set and valid.
            var proposed = new OutputFileInfo
            {
                Filename = Path.GetFileName(conversionProperties.OriginalFilePath ?? conversionProperties.InputFilePath),
                Encoding = conversionProperties.PreferredTargetEncoding != null && conversionProperties.PreferredTargetEncoding.IsValid
                    ? conversionProperties.PreferredTargetEncoding
                    : conversionProperties.OriginalEncoding
            };
            // The writer can change the proposed name and encoding before the path is fixed.
            writer.GetProposedOutputFileInfo(conversionProperties, proposed);
            // Creating a folder that already exists does nothing, so this is repeated safely for
            // every file.
            Directory.CreateDirectory(_outputFolder);
            // The writer is told to write target content to the output folder under the name it
            // accepted.
            _outputProperties = new NativeOutputFileProperties
            {
                OutputFilePath = Path.Combine(_outputFolder, proposed.Filename),
                Encoding = proposed.Encoding,
                ContentRestriction = ContentRestriction.Target
            };
            writer.SetOutputProperties(_outputProperties);

            var processors = _generator.GetBilingualProcessors().ToList();
            // The generator's processors and writer report through this handler's item factory and
            // message reporter.
            foreach (var component in processors.Cast<object>().Concat(new object[] { writer }).OfType<IBilingualFileTypeComponent>())
            {
                component.ItemFactory = ItemFactory;
                component.MessageReporter = MessageReporter;
            }
            _input = AbstractBilingualProcessorContainer.Chain(processors, writer);
            // Each file's chain gets its own Initialize and SetFileProperties, so every writer
            // sees a complete document.
            _input.Initialize(_documentProperties);
            _input.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _input.ProcessParagraphUnit(paragraphUnit);
        }

        public override void FileComplete()
        {
            _input.FileComplete();
            // Completing the file also completes this chain's document, since the chain serves
            // only one file.
            _input.Complete();
            // The writer is disposed before the post-tweakers run, and they work on the path in
            // the output properties.
            _generator.BilingualWriter.Dispose();
            foreach (var postTweaker in _generator.FileTweakers.OfType<IFilePostTweaker>().Where(t => t.Enabled))
            {
                postTweaker.TweakFilePostWriting(_outputProperties);
            }
            // The path is recorded after the tweakers run; the per-file fields are then cleared,
            // ready for the next SetFileProperties.
            _outputFilePaths.Add(_outputProperties.OutputFilePath);
            _generator = null;
            _input = null;
        }
    }
}
