using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Html
{
    /// <summary>
    /// Writes the target file: the original file, with the content of each paragraph unit put in
    /// place of the source content its context points at. Text is escaped, characters the entity
    /// settings write go out as entities, tags go out as they stood.
    /// </summary>
    internal sealed class HtmlWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware
    {
        private static readonly Regex MetaCharset = new Regex(@"(<meta\s[^>]*?charset\s*=\s*[""']?)([\w.:-]+)", RegexOptions.IgnoreCase);
        private static readonly Regex HtmlLang = new Regex(@"(<html\s[^>]*?\blang\s*=\s*[""']?)([\w-]+)", RegexOptions.IgnoreCase);
        private static readonly Regex HtmlStart = new Regex(@"<html(?=[\s>])", RegexOptions.IgnoreCase);
        private static readonly Regex HeadStart = new Regex(@"<head(\s[^>]*)?>", RegexOptions.IgnoreCase);

        private readonly SortedDictionary<int, KeyValuePair<int, string>> _replacements = new SortedDictionary<int, KeyValuePair<int, string>>();
        private SettingsContext _settings = new SettingsContext(HtmlFileTypeComponentBuilder.FileTypeDefinitionId);
        private INativeOutputFileProperties _outputProperties;
        private IFileProperties _fileProperties;
        private string _sourceFilePath;
        private Dictionary<char, string> _writtenEntities;
        private IDocumentProperties _documentProperties;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settings = new SettingsContext(configurationId);
            _settings.WriterSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _settings.HtmlEntitySettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
            _documentProperties = documentInfo;
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
            _sourceFilePath = GetSourceFilePath(fileInfo.FileConversionProperties);
            _replacements.Clear();
            // Only characters outside ASCII are written as entities: the markup characters are
            // always escaped, and the others need no entity.
            _writtenEntities = _settings.HtmlEntitySettings.ActiveMappings(true).Where(mapping => mapping.Character > 127)
                .GroupBy(mapping => mapping.Character).ToDictionary(group => group.Key, group => group.First().Name);
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.IsStructure || paragraphUnit.Properties.Contexts == null)
            {
                return;
            }

            var context = paragraphUnit.Properties.Contexts.Contexts[0];
            if (!context.MetaDataContainsKey(HtmlParser.StartsAtKey))
            {
                return;
            }

            var startsAt = int.Parse(context.GetMetaData(HtmlParser.StartsAtKey), CultureInfo.InvariantCulture);
            var endsAt = int.Parse(context.GetMetaData(HtmlParser.EndsAtKey), CultureInfo.InvariantCulture);
            var content = new StringBuilder();
            Write(content, paragraphUnit.Target.Count > 0 && paragraphUnit.Target.AllSubItems.Any() ? paragraphUnit.Target : paragraphUnit.Source);
            _replacements[startsAt] = new KeyValuePair<int, string>(endsAt, content.ToString());
        }

        private void Write(StringBuilder output, IEnumerable<IAbstractMarkupData> items)
        {
            foreach (var item in items)
            {
                switch (item)
                {
                    case IText text:
                        WriteText(output, text.Properties.Text);
                        break;
                    case ITagPair tagPair:
                        output.Append(tagPair.StartTagProperties.TagContent);
                        Write(output, tagPair);
                        output.Append(tagPair.EndTagProperties.TagContent);
                        break;
                    case IPlaceholderTag placeholder:
                        output.Append(placeholder.Properties.TagContent);
                        break;
                    case IAbstractMarkupDataContainer container:
                        Write(output, container);
                        break;
                }
            }
        }

        private void WriteText(StringBuilder output, string text)
        {
            foreach (var character in text)
            {
                switch (character)
                {
                    case '&': output.Append("&amp;"); break;
                    case '<': output.Append("&lt;"); break;
                    case '>': output.Append("&gt;"); break;
                    default:
                        if (_writtenEntities.TryGetValue(character, out var name))
                        {
                            output.Append('&').Append(name).Append(';');
                        }
                        else
                        {
                            output.Append(character);
                        }
                        break;
                }
            }
        }

        public void FileComplete()
        {
            var conversionProperties = _fileProperties.FileConversionProperties;
            var source = HtmlParser.ReadSource(_sourceFilePath, conversionProperties);
            var output = new StringBuilder();
            var position = 0;
            foreach (var replacement in _replacements)
            {
                output.Append(source, position, replacement.Key - position);
                output.Append(replacement.Value.Value);
                position = replacement.Value.Key;
            }
            output.Append(source, position, source.Length - position);

            var encoding = _outputProperties.Encoding != null && _outputProperties.Encoding.IsSupported
                ? _outputProperties.Encoding.Encoding
                : conversionProperties.OriginalEncoding != null && conversionProperties.OriginalEncoding.IsSupported
                    ? conversionProperties.OriginalEncoding.Encoding
                    : new UTF8Encoding(false);
            var text = SetLanguage(SetCharset(output.ToString(), encoding.WebName.ToLowerInvariant()));

            var bomHandling = _settings.WriterSettings.BomHandling;
            var writeBom = encoding.CodePage == Encoding.UTF8.CodePage
                ? bomHandling == Utf8BomHandling.AddIfNotPresent || bomHandling == Utf8BomHandling.DontAddIfNotPresent && HasUtf8Bom(_sourceFilePath)
                : encoding.GetPreamble().Length > 0;
            var bytes = encoding.GetBytes(text);
            using (var stream = File.Create(_outputProperties.OutputFilePath))
            {
                if (writeBom)
                {
                    var preamble = encoding.CodePage == Encoding.UTF8.CodePage ? new UTF8Encoding(true).GetPreamble() : encoding.GetPreamble();
                    stream.Write(preamble, 0, preamble.Length);
                }
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// The charset of the meta element becomes the target encoding; where there is none, one is
        /// added at the start of the head when the settings say so.
        /// </summary>
        private string SetCharset(string html, string charset)
        {
            switch (_settings.WriterSettings.MetaCharHandling)
            {
                case MetaCharHandling.DoNotChange:
                    return html;
                case MetaCharHandling.ChangeCharsetAddMetaIfNotPresent when !MetaCharset.IsMatch(html):
                    var head = HeadStart.Match(html);
                    return head.Success ? html.Insert(head.Index + head.Length, "<meta charset=\"" + charset + "\">") : html;
                default:
                    return MetaCharset.Replace(html, match => match.Groups[1].Value + charset);
            }
        }

        /// <summary>
        /// The lang attribute of the html element names the target language: where it names the source
        /// language, or always (added where there is none), as the settings say.
        /// </summary>
        private string SetLanguage(string html)
        {
            var target = _documentProperties?.TargetLanguage;
            var handling = _settings.WriterSettings.LanguageHandling;
            if (target == null || !target.IsValid || handling == XmlLanguageHandling.DoNotChange)
            {
                return html;
            }

            var lang = HtmlLang.Match(html);
            if (lang.Success)
            {
                var source = _documentProperties.SourceLanguage;
                var matchesSource = source != null && source.IsValid && string.Equals(lang.Groups[2].Value, source.IsoAbbreviation, StringComparison.OrdinalIgnoreCase);
                return handling == XmlLanguageHandling.AlwaysChangeToTarget || matchesSource
                    ? html.Substring(0, lang.Groups[2].Index) + target.IsoAbbreviation + html.Substring(lang.Groups[2].Index + lang.Groups[2].Length)
                    : html;
            }

            var htmlStart = HtmlStart.Match(html);
            return handling == XmlLanguageHandling.AlwaysChangeToTarget && htmlStart.Success
                ? html.Insert(htmlStart.Index + htmlStart.Length, " lang=\"" + target.IsoAbbreviation + "\"")
                : html;
        }

        private static bool HasUtf8Bom(string path)
        {
            var bom = new UTF8Encoding(true).GetPreamble();
            using (var stream = File.OpenRead(path))
            {
                var start = new byte[bom.Length];
                return stream.Read(start, 0, start.Length) == start.Length && start.SequenceEqual(bom);
            }
        }

        private static string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
        {
            foreach (var dependencyFile in fileProperties.DependencyFiles.Where(file => file.Id == HtmlParser.DependencyFileId))
            {
                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }
                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }
            return fileProperties.OriginalFilePath;
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
        }
    }
}
