/*
 * Drives an XML file type's parser and writer directly, through the same calls the file type
 * manager makes. Parse builds a container with extra registrations and resolves the parser.
 * ParseWith feeds that parser one file and collects every paragraph unit it outputs. Write puts
 * translations into the units, and WriteWith hands them to a writer with output restricted to the
 * target. WriteWith reuses the file properties that the latest ParseWith created, so a write must
 * follow the parse of the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.XmlFilters.Tests
{
    /// <summary>
    /// Runs an XML file type's parser and writer as the file type manager would: each from a container of its
    /// own, the parser's paragraph units collected, then given to the writer with translations.
    /// </summary>
    static class XmlConversion
    {
        /// <summary>
        /// One factory serves both parsing and writing, so every item and property object comes
        /// from the same factory.
        /// </summary>
        static readonly DocumentItemFactory Factory = new DocumentItemFactory();
        /// <summary>
        /// Set by each ParseWith and read by WriteWith. It is null until a parse has run.
        /// </summary>
        static IFileProperties _fileProperties;

        /// <summary>
        /// Collects, in arrival order, every paragraph unit the parser outputs.
        /// </summary>
        class Units : AbstractBilingualContentHandler
        {
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => All.Add(paragraphUnit);
        }

        /// <summary>
        /// Gives the writer its output path, encoding and content restriction. Clone is a shallow
        /// copy.
        /// </summary>
        class OutputProperties : INativeOutputFileProperties
        {
            public string OutputFilePath { get; set; }
            public Codepage Encoding { get; set; }
            public ContentRestriction ContentRestriction { get; set; }
            public object Clone() => MemberwiseClone();
        }

        /// <summary>
        /// Sets the registrations before Configure so the container built here includes them. The
        /// property is not reset afterwards. The container is disposed once parsing ends, and the
        /// returned units outlive it.
        /// </summary>
        public static List<IParagraphUnit> Parse<TParser>(string inputPath, Action<ContainerBuilder> registrations, ISettingsBundle settings = null, string configurationId = null) where TParser : IBilingualParser
        {
            BootRegistry.RegisterAdditionalModules = registrations;
            using (var container = BootRegistry.Configure())
            {
                return ParseWith(container.Resolve<TParser>(), inputPath, settings, configurationId);
            }
        }

        /// <summary>
        /// Runs the parser over the file as the file type manager would and collects its paragraph
        /// units.
        /// </summary>
        public static List<IParagraphUnit> ParseWith(IBilingualParser parser, string inputPath, ISettingsBundle settings = null, string configurationId = null)
        {
            var units = new Units();
            // New file properties on each call describe the input as a UTF-8 file, with the input
            // path also given as the original. The sniff info marks the file as supported and its
            // encoding as detected with certainty.
            _fileProperties = Factory.CreateFileProperties();
            var conversion = _fileProperties.FileConversionProperties;
            conversion.InputFilePath = inputPath;
            conversion.OriginalFilePath = inputPath;
            conversion.OriginalEncoding = new Codepage(Encoding.UTF8);
            conversion.FileSnifferInfo = new SniffInfo { IsSupported = true, DetectedEncoding = new Pair<Codepage, DetectionLevel>(new Codepage(Encoding.UTF8), DetectionLevel.Certain) };
            parser.ItemFactory = Factory;
            parser.Output = units;
            parser.DocumentProperties = Factory.CreateDocumentProperties();
            // Settings are passed only when given. The parser must then implement ISettingsAware,
            // or the cast throws.
            if (settings != null)
            {
                ((ISettingsAware)parser).InitializeSettings(settings, configurationId);
            }
            // The file properties are set before StartOfInput. ParseNext runs until it returns
            // false, and then EndOfInput closes the input.
            var cycle = (INativeContentCycleAware)parser;
            cycle.SetFileProperties(_fileProperties);
            cycle.StartOfInput();
            while (parser.ParseNext())
            {
            }
            cycle.EndOfInput();
            return units.All;
        }

        /// <summary>
        /// Writes the units; translate gives a unit's translation as text, or null to leave the source.
        /// </summary>
        public static void Write<TWriter>(TempFiles files, IEnumerable<IParagraphUnit> units, Func<IParagraphUnit, string> translate) where TWriter : IBilingualWriter, IBilingualFileTypeComponent
        {
            // Builds its container without setting registrations here.
            using (var container = BootRegistry.Configure())
            {
                var writer = container.Resolve<TWriter>();
                foreach (var unit in units)
                {
                    // A non-null translation replaces the whole target with one plain text item,
                    // changing the unit in place; null leaves the target as the parser made it.
                    var translation = translate(unit);
                    if (translation != null)
                    {
                        unit.Target.Clear();
                        unit.Target.Add(Factory.CreateText(Factory.PropertiesFactory.CreateTextProperties(translation)));
                    }
                }
                WriteWith(writer, files, units);
            }
        }

        /// <summary>
        /// Gives the units to the writer as the file type manager would, after the parser that made
        /// them.
        /// </summary>
        public static void WriteWith<TWriter>(TWriter writer, TempFiles files, IEnumerable<IParagraphUnit> units) where TWriter : IBilingualWriter, IBilingualFileTypeComponent
        {
            // The writer is set up with its factory, its output properties and its document
            // properties, in that order. The file properties come from the latest parse. Then
            // every unit is processed, and FileComplete is called before Complete.
            writer.ItemFactory = Factory;
            writer.SetOutputProperties(new OutputProperties { OutputFilePath = files.Output, Encoding = new Codepage(Encoding.UTF8), ContentRestriction = ContentRestriction.Target });
            writer.Initialize(Factory.CreateDocumentProperties());
            writer.SetFileProperties(_fileProperties);
            foreach (var unit in units)
            {
                writer.ProcessParagraphUnit(unit);
            }
            writer.FileComplete();
            writer.Complete();
        }
    }

    /// <summary>
    /// Holds two temporary files that Path.GetTempFileName creates as empty files on construction;
    /// Dispose deletes both.
    /// </summary>
    sealed class TempFiles : IDisposable
    {
        public readonly string Input = Path.GetTempFileName();
        public readonly string Output = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(Input);
            File.Delete(Output);
        }
    }
}
