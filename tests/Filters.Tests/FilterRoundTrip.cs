using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Tests;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    /// <summary>
    /// A file through the file type manager over the plug-ins in bin/Plugins: the file type it offers, the paragraph
    /// units of the bilingual document it makes, and the native file written back with each text translated.
    /// </summary>
    internal sealed class FilterRoundTrip : IDisposable
    {
        public readonly string Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "filters-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        private readonly PocoFilterManager _manager;

        public FilterRoundTrip()
        {
            Directory.CreateDirectory(Folder);
            PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            _manager = new PocoFilterManager(true);
        }

        public string Path(string name) => System.IO.Path.Combine(Folder, name);

        /// <summary>The text of a paragraph or segment as the tests compare it: a tag pair as &lt;its start tag&gt;…&lt;/&gt;, a placeholder as {its text}.</summary>
        public static string Content(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is ITagPair pair ? "<" + pair.StartTagProperties.DisplayText + ">" + Content(pair) + "</>"
                : item is IPlaceholderTag placeholder ? "{" + placeholder.Properties.DisplayText + "}"
                : item is IAbstractMarkupDataContainer inner ? Content(inner) : ""));

        /// <summary>The manager, for a test that orders its file types as a user does.</summary>
        public PocoFilterManager Manager => _manager;

        /// <summary>The id of the file type the manager offers for the file, or null; what the sniffers report goes to <see cref="Messages"/>.</summary>
        public string OfferedFileType(string nativeFile) => _manager.GetBestMatchingFileTypeDefinition(nativeFile, null, null, new Reporter(Messages))?.First.FileTypeInformation.FileTypeDefinitionId.Id;

        /// <summary>Converts the file to a bilingual document and gives its paragraph units.</summary>
        public List<IParagraphUnit> ToBilingual(string nativeFile, string bilingualFile)
        {
            var units = new Units();
            var converter = _manager.GetConverterToDefaultBilingual(new[] { nativeFile }, bilingualFile, new Language("de-DE"), null, OnMessage);
            foreach (var extractor in converter.Extractors)
            {
                // The project's source language, as the program gives it where the file does not name its own.
                extractor.FileConversionProperties.SourceLanguage = extractor.FileConversionProperties.SourceLanguage ?? new Language("en-US");
            }
            converter.AddBilingualProcessor(units);
            converter.Parse();
            return units.All;
        }

        /// <summary>Writes the bilingual document back as a native file, each segment translated by the function; gives the files written.</summary>
        public IList<string> ToNative(string bilingualFile, Func<string, string> translate, string outputFolder)
        {
            Directory.CreateDirectory(outputFolder);
            var converter = _manager.GetConverterToNative(bilingualFile, outputFolder, OnMessage);
            converter.AddBilingualProcessor(new Translator(translate));
            converter.Parse();
            return ((NativeFileGenerationHandler)((MultiFileConverter)converter).Output).OutputFilePaths;
        }

        private void OnMessage(object sender, MessageEventArgs e) => Messages.Add(e.Level + ": " + e.Message);

        public void Dispose() => Directory.Delete(Folder, true);

        private sealed class Reporter : INativeTextLocationMessageReporter
        {
            private readonly List<string> _messages;

            public Reporter(List<string> messages) => _messages = messages;

            public void ReportMessage(object source, string origin, ErrorLevel level, string message, string locationDescription) => _messages.Add(origin + ": " + message);

            public void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation) => _messages.Add(origin + ": " + message);
        }

        private sealed class Units : AbstractBilingualContentProcessor
        {
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();

            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
            {
                All.Add(paragraphUnit);
                base.ProcessParagraphUnit(paragraphUnit);
            }
        }

        /// <summary>Gives each segment a target (or the paragraph, where it has no segments): the source with each text run translated.</summary>
        private sealed class Translator : AbstractBilingualContentProcessor
        {
            private readonly Func<string, string> _translate;

            public Translator(Func<string, string> translate) => _translate = translate;

            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
            {
                if (!paragraphUnit.IsStructure && paragraphUnit.SegmentPairs.Any())
                {
                    foreach (var pair in paragraphUnit.SegmentPairs)
                    {
                        Copy(pair.Source, pair.Target);
                    }
                }
                else if (!paragraphUnit.IsStructure)
                {
                    Copy(paragraphUnit.Source, paragraphUnit.Target);
                }
                base.ProcessParagraphUnit(paragraphUnit);
            }

            private void Copy(IAbstractMarkupDataContainer source, IAbstractMarkupDataContainer target)
            {
                target.Clear();
                foreach (var item in source)
                {
                    var copy = (IAbstractMarkupData)item.Clone();
                    Translate(copy);
                    target.Add(copy);
                }
            }

            private void Translate(IAbstractMarkupData item)
            {
                if (item is IText text)
                {
                    text.Properties.Text = _translate(text.Properties.Text);
                }
                else if (item is IAbstractMarkupDataContainer container)
                {
                    foreach (var child in container)
                    {
                        Translate(child);
                    }
                }
            }
        }
    }
}
