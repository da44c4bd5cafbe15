using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// The PowerPoint filter's parser and writer on a presentation made here: its slide texts
    /// become paragraph units, and written back with a translation they open as the slide's text.
    /// </summary>
    public class PowerPointFilterTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "pptx-" + Guid.NewGuid().ToString("N"));

        public PowerPointFilterTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose() => Directory.Delete(_folder, true);

        [Fact]
        public void SlideTextsRoundTripThroughParserAndWriter()
        {
            var inputFile = Path.Combine(_folder, "input.pptx");
            PresentationFile.Create(inputFile, "Quarterly report", "Sales grew", " in the north");

            var units = Parse(inputFile).Where(unit => !unit.IsStructure).ToList();
            var texts = units.Select(unit => PlainText(unit.Source)).ToList();
            Assert.Contains("Quarterly report", texts);
            Assert.Contains("Sales grew in the north", texts);

            var outputFile = Path.Combine(_folder, "output.pptx");
            Write(inputFile, outputFile, units, text => text.ToUpperInvariant());

            var written = PresentationFile.SlideParagraphTexts(outputFile);
            Assert.Contains("QUARTERLY REPORT", written);
            Assert.Contains("SALES GREW IN THE NORTH", written);
            Assert.Equal(new[] { "SALES GREW" }, PresentationFile.BoldRunTexts(outputFile));
        }

        private static List<IParagraphUnit> Parse(string inputFile)
        {
            var fileProperties = new FileProperties();
            fileProperties.FileConversionProperties.InputFilePath = inputFile;
            fileProperties.FileConversionProperties.OriginalFilePath = inputFile;
            fileProperties.FileConversionProperties.SourceLanguage = new Language("en-US");
            var handler = new CollectingContentHandler();
            var parser = new PptxParser
            {
                ItemFactory = new DocumentItemFactory(),
                Output = handler,
                DocumentProperties = new DocumentProperties { SourceLanguage = new Language("en-US"), TargetLanguage = new Language("de-DE") }
            };
            parser.SetFileProperties(fileProperties);
            parser.StartOfInput();
            while (parser.ParseNext())
            {
            }

            parser.EndOfInput();
            return handler.Units;
        }

        private static void Write(string inputFile, string outputFile, IEnumerable<IParagraphUnit> units, Func<string, string> translate)
        {
            var fileProperties = new FileProperties();
            fileProperties.FileConversionProperties.InputFilePath = inputFile;
            fileProperties.FileConversionProperties.OriginalFilePath = inputFile;
            using (var writer = new PptxWriter { ItemFactory = new DocumentItemFactory() })
            {
                writer.SetOutputProperties(new NativeOutputFileProperties { OutputFilePath = outputFile, ContentRestriction = ContentRestriction.TargetContentReplacement });
                writer.Initialize(new DocumentProperties { SourceLanguage = new Language("en-US"), TargetLanguage = new Language("de-DE") });
                writer.SetFileProperties(fileProperties);
                foreach (var unit in units)
                {
                    unit.Target.Clear();
                    foreach (var item in unit.Source)
                    {
                        var copy = (IAbstractMarkupData)item.Clone();
                        Translate(copy, translate);
                        unit.Target.Add(copy);
                    }

                    writer.ProcessParagraphUnit(unit);
                }

                writer.FileComplete();
                writer.Complete();
            }
        }

        private static void Translate(IAbstractMarkupData item, Func<string, string> translate)
        {
            if (item is IText text)
            {
                text.Properties.Text = translate(text.Properties.Text);
            }
            else if (item is IAbstractMarkupDataContainer container)
            {
                foreach (var child in container)
                {
                    Translate(child, translate);
                }
            }
        }

        private static string PlainText(IEnumerable<IAbstractMarkupData> container)
        {
            return string.Concat(container.Select(item => item is IText text
                ? text.Properties.Text
                : item is IAbstractMarkupDataContainer inner ? PlainText(inner) : string.Empty));
        }

        private sealed class CollectingContentHandler : IBilingualContentHandler
        {
            public readonly List<IParagraphUnit> Units = new List<IParagraphUnit>();

            public void Initialize(IDocumentProperties documentInfo)
            {
            }

            public void Complete()
            {
            }

            public void SetFileProperties(IFileProperties fileInfo)
            {
            }

            public void FileComplete()
            {
            }

            public void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => Units.Add(paragraphUnit);
        }
    }
}
