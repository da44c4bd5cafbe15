/*
 * Checks translated worksheet names in a bilingual stream and forwards every call unchanged to
 * Output when it is set. A paragraph unit counts as a sheet name when it has non-empty
 * SheetNameParagraphUnit_SheetId metadata. For such a unit, the verifier runs
 * CopySourceToEmptyTargetProcessor on a clone and reads the clone's target text. It then reports
 * an error if that name was already seen or if it contains forbidden characters, and records the
 * name. The list of seen names is cleared in FileComplete, so duplicates are detected only within
 * one file.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    class SheetNameVerifier : IBilingualVerifier
    {
        /// <summary>
        /// Holds the sheet names of the current file in the order they were seen.
        /// </summary>
        private readonly List<string> _worksheetNames = new List<string>();
        private readonly CommonTextExtractorVisitor _commonTextExtractorVisitor = new CommonTextExtractorVisitor();
        private readonly CopySourceToEmptyTargetProcessor _copier = new CopySourceToEmptyTargetProcessor();

        public IDocumentItemFactory ItemFactory { get; set; }

        public IBilingualContentMessageReporter MessageReporter { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public void Initialize(IDocumentProperties documentInfo)
        {
            Output?.Initialize(documentInfo);
        }

        public void Complete()
        {
            Output?.Complete();
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            Output?.SetFileProperties(fileInfo);
        }

        public void FileComplete()
        {
            // Reset before forwarding so that names from one file are not compared with those of
            // the next.
            _worksheetNames.Clear();
            Output?.FileComplete();
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Units without this metadata, or with an empty value, go straight to Output.
            var sheetId = paragraphUnit.GetDefaultContextMetadata("SheetNameParagraphUnit_SheetId");
            if (!string.IsNullOrEmpty(sheetId)) //if this is a sheet name
            {
                // The copier works on a clone, so the unit forwarded to Output keeps its own
                // target. The text comes from the clone, but reports point at the original target.
                var copiedUnit = (IParagraphUnit)paragraphUnit.Clone();
                _copier.ProcessParagraphUnit(copiedUnit);

                var paragraph = copiedUnit.Target;
                var paragraphText = _commonTextExtractorVisitor.ExtractText(paragraph);

                // Both checks run before the Add, so a name is never compared with itself; two
                // sheets named "Data" give one error, on the second.
                CheckWorksheetNameDuplication(paragraphUnit.Target, paragraphText);
                CheckWorksheetNameForbiddenCharacters(paragraphUnit.Target, paragraphText);

                _worksheetNames.Add(paragraphText);
            }

            Output?.ProcessParagraphUnit(paragraphUnit);
        }

        internal void CheckWorksheetNameDuplication(IParagraph paragraph, string paragraphText)
        {
            // List<string>.Contains uses ordinal, case-sensitive equality, so "Data" and "data"
            // are not reported as duplicates.
            if (_worksheetNames.Contains(paragraphText))
            {
                MessageReporter.ReportMessage(this, PluginResources.Xslx_SheetNameVerifier_Name, ErrorLevel.Error, string.Format(PluginResources.Verifier_DuplicateName, paragraphText), new TextLocation(new Location(paragraph, true), 0), null);
            }
        }

        internal void CheckWorksheetNameForbiddenCharacters(IParagraph paragraph, string paragraphText)
        {
            if (paragraphText.Any(c => SheetNameValidator.ForbiddenCharsInName.Contains(c)))
            {
                // Lists each forbidden character found, once, in ForbiddenCharsInName order, each
                // followed by a space, for use in the message.
                var actualChars = "";
                foreach (var forbiddenChar in SheetNameValidator.ForbiddenCharsInName)
                {
                    if (paragraphText.Contains(forbiddenChar))
                    {
                        actualChars += forbiddenChar + " ";
                    }
                }
                MessageReporter.ReportMessage(this, PluginResources.Xslx_SheetNameVerifier_Name, ErrorLevel.Error, string.Format(PluginResources.Verifier_ForbiddenCharacters, actualChars, paragraph), new TextLocation(new Location(paragraph, true), 0), null);
            }
        }

        /// <summary>
        /// No settings are read; the verifier has no configuration.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
        }
    }
}
