/*
 * Gathers the translated texts of Windows Forms controls as paragraph units arrive, and writes
 * them out as one HTML preview when the file ends. A structure unit naming a resource must come
 * before that resource's text units. Text units that come before any such name, or that carry no
 * property name, are dropped. Texts are grouped by resource name and then by "control.property",
 * and each group keeps the segment ids and texts in segment order. FileComplete passes the whole
 * map and the library's path to the converter, saves the result and empties the map.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WinForm
{
    /// <summary>
    /// Writes the HTML preview of the forms of a .NET library: the texts of the controls, by resource and
    /// "control.property", go with their segment ids into the forms <see cref="WinFormToHtmlConverter"/> draws from
    /// the library itself. The preview shows the target text unless the output asks for the source.
    /// </summary>
    internal class WinFormHtmlPreviewWriter : AbstractBilingualFileTypeComponent, IBilingualWriter
    {
        /// <summary>
        /// The outer key is the resource name and the inner key is "control.property". A later unit
        /// with the same inner key replaces the earlier list instead of adding to it.
        /// </summary>
        private readonly Dictionary<string, IDictionary<string, IList<(string id, string text)>>> _collectedTranslations =
            new Dictionary<string, IDictionary<string, IList<(string id, string text)>>>();

        private INativeOutputFileProperties _outputProperties;
        private IFileProperties _fileProperties;
        /// <summary>
        /// Stays set across text units until another structure unit brings a resource name. A
        /// structure unit without one leaves it as it was.
        /// </summary>
        private string _currentResourceName;

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
            // "C:\in\App.dll" proposes "App.html"; only a file name is proposed, with no folder.
            proposedFileInfo.Filename = Path.GetFileNameWithoutExtension(fileProperties.OriginalFilePath) + ".html";
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.IsStructure)
            {
                // Each resource of the library starts with a structure unit that names it.
                if (paragraphUnit.DefaultContextContainsMetadata("resourceFileName"))
                {
                    _currentResourceName = paragraphUnit.GetDefaultContextMetadata("resourceFileName");
                }
                return;
            }

            // Only control properties of a named resource go into the preview; plain strings have
            // no property name and are skipped.
            if (_currentResourceName == null || !paragraphUnit.DefaultContextContainsMetadata("winFormsResourcePropertyName"))
            {
                return;
            }

            if (!_collectedTranslations.TryGetValue(_currentResourceName, out var translations))
            {
                translations = new Dictionary<string, IList<(string id, string text)>>();
                _collectedTranslations.Add(_currentResourceName, translations);
            }

            // A resourceKey of "button1" with the property "Text" gives "button1.Text".
            var key = paragraphUnit.GetDefaultContextMetadata("resourceKey") + "." + paragraphUnit.GetDefaultContextMetadata("winFormsResourcePropertyName");
            // When no output properties were set, the null-conditional makes this false, so the
            // target is shown.
            var useSource = _outputProperties?.ContentRestriction == ContentRestriction.SourceOnly;
            // The cast gives source and target one common type, so the conditional can pick either
            // of them per pair.
            translations[key] = paragraphUnit.SegmentPairs
                .Select(pair => (pair.Properties.Id.Id, (useSource ? (IAbstractMarkupDataContainer)pair.Source : pair.Target).ToString()))
                .ToList();
        }

        public void FileComplete()
        {
            // The converter draws the forms from the library file found through the dependency,
            // not from the bilingual content.
            var html = new WinFormToHtmlConverter(_collectedTranslations).Convert(GetSourceFilePath());
            html.Save(_outputProperties.OutputFilePath);
            // Clearing the map lets a following file start empty. The current resource name is not
            // reset here.
            _collectedTranslations.Clear();
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
        }

        private string GetSourceFilePath()
        {
            // The library comes in as the dependency file with this fixed id, and the first match
            // is used.
            var dependency = _fileProperties.FileConversionProperties.DependencyFiles
                .FirstOrDefault(file => file.Id == ".NetLibraries.DependencyFileId");
            if (dependency == null)
            {
                throw new FileNotFoundException("Source file not found");
            }

            // Uses the current path if the file exists there, and otherwise the original path.
            return dependency.FileExists ? dependency.CurrentFilePath : dependency.OriginalFilePath;
        }
    }
}
