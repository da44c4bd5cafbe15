/*
 * Gives the tests in-memory implementations of the framework's property, factory and
 * content-handler interfaces. `Props` implements many property interfaces at once and keeps
 * metadata in a dictionary. `PropsFactory` hands out `Props` for the kinds the tests use and
 * throws `NotSupportedException` for the rest. `Recorder` turns content-handler calls into a
 * compact string for assertions. `FileProps` is its own file conversion properties, storing values
 * as metadata.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Tests
{
    /// <summary>
    /// Properties of native content as the tests make them (the framework's engine makes its own).
    /// </summary>
    class Props : ITextProperties, IPlaceholderTagProperties, IStartTagProperties, IEndTagProperties, ILockedContentProperties, IRevisionProperties, IContextInfo
    {
        /// <summary>
        /// Keys are compared case-sensitively, with the dictionary's default comparer.
        /// </summary>
        readonly Dictionary<string, string> _metaData = new Dictionary<string, string>();
        public string Text { get; set; }
        public string TagContent { get; set; }
        public string DisplayText { get; set; }
        public TagId TagId { get; set; }
        public bool CanHide { get; set; }
        public bool IsSoftBreak { get; set; }
        public bool IsWordStop { get; set; }
        /// <summary>
        /// No sub-segments: the list is always empty, adding or removing throws, and clearing does
        /// nothing.
        /// </summary>
        public IEnumerable<ISubSegmentProperties> LocalizableContent => Enumerable.Empty<ISubSegmentProperties>();
        public bool HasLocalizableContent => false;
        public void AddSubSegment(ISubSegmentProperties subSegment) => throw new NotSupportedException();
        public void RemoveSubSegment(ISubSegmentProperties subSegment) => throw new NotSupportedException();
        public void ClearSubSegments() { }
        public string TextEquivalent { get; set; }
        /// <summary>
        /// False for both null and "".
        /// </summary>
        public bool HasTextEquivalent => !string.IsNullOrEmpty(TextEquivalent);
        public SegmentationHint SegmentationHint { get; set; }
        public bool IsBreakableWhiteSpace { get; set; }
        public IFormattingGroup Formatting { get; set; }
        public LockTypeFlags LockType { get; set; }
        public RevisionType RevisionType { get; set; }
        public string Author { get; set; }
        public DateTime? Date { get; set; }
        public string ContextType { get; set; }
        public string DisplayName { get; set; }
        public string DisplayCode { get; set; }
        public Color DisplayColor { get; set; }
        public string Description { get; set; }
        public ContextPurpose Purpose { get; set; }
        public IFormattingGroup DefaultFormatting { get; set; }
        /// <summary>
        /// A null key gives null instead of reaching `TryGetValue`, which would throw.
        /// </summary>
        public string GetMetaData(string key) => key != null && _metaData.TryGetValue(key, out var value) ? value : null;
        /// <summary>
        /// Setting an existing key overwrites its value. A null key throws `ArgumentNullException`.
        /// </summary>
        public void SetMetaData(string key, string value) => _metaData[key] = value;
        public bool RemoveMetaData(string key) => _metaData.Remove(key);
        public bool MetaDataContainsKey(string key) => _metaData.ContainsKey(key);
        public void ClearMetaData() => _metaData.Clear();
        public IEnumerable<KeyValuePair<string, string>> MetaData => _metaData;
        public bool HasMetaData => _metaData.Count > 0;
        public int MetaDataCount => _metaData.Count;
        /// <summary>
        /// `MemberwiseClone` copies the dictionary reference, so a clone and its original share one
        /// metadata store.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }

    class ContextProps : IContextProperties
    {
        /// <summary>
        /// One `Props` per given type, in argument order, each with only `ContextType` set.
        /// </summary>
        public ContextProps(params string[] types) => Contexts.AddRange(types.Select(type => new Props { ContextType = type }));
        /// <summary>
        /// The public list lets tests use `List` methods such as `AddRange`. The explicit interface
        /// property returns the same instance.
        /// </summary>
        public new List<IContextInfo> Contexts { get; } = new List<IContextInfo>();
        IList<IContextInfo> IContextProperties.Contexts => Contexts;
        public IStructureInfo StructureInfo { get; set; }
        /// <summary>
        /// The shallow clone shares the `Contexts` list with the original.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }

    class PropsFactory : IPropertiesFactory
    {
        public IFormattingItemFactory FormattingItemFactory { get; set; }
        public ITextProperties CreateTextProperties(string text) => new Props { Text = text };
        public IStartTagProperties CreateStartTagProperties(string tagContent) => new Props { TagContent = tagContent };
        public IEndTagProperties CreateEndTagProperties(string tagContent) => new Props { TagContent = tagContent };
        public IPlaceholderTagProperties CreatePlaceholderTagProperties(string tagContent) => new Props { TagContent = tagContent };
        /// <summary>
        /// Locked content and both revision kinds get a `Props` with only the kind set. Feedback is
        /// made exactly like a revision.
        /// </summary>
        public ILockedContentProperties CreateLockedContentProperties(LockTypeFlags lockType) => new Props { LockType = lockType };
        public IRevisionProperties CreateRevisionProperties(RevisionType type) => new Props { RevisionType = type };
        public IRevisionProperties CreateFeedbackProperties(RevisionType type) => new Props { RevisionType = type };
        public IContextInfo CreateContextInfo(string contextType) => new Props { ContextType = contextType };
        /// <summary>
        /// Structure tags, structure info, sub-segments, comments, custom info and dependency files
        /// are not supported and throw when requested.
        /// </summary>
        public IStructureTagProperties CreateStructureTagProperties(string tagContent) => throw new NotSupportedException();
        public IContextProperties CreateContextProperties() => new ContextProps();
        public IStructureInfo CreateStructureInfo() => throw new NotSupportedException();
        public IStructureInfo CreateStructureInfo(IContextInfo contextInfo, bool mustUseDisplayName, IStructureInfo parentStructure) => throw new NotSupportedException();
        public ISubSegmentProperties CreateSubSegmentProperties(int startOffset, int length) => throw new NotSupportedException();
        public ICommentProperties CreateCommentProperties() => throw new NotSupportedException();
        public IComment CreateComment(string text, string author, Severity severity) => throw new NotSupportedException();
        public ICustomInfoProperties CreateCustomInfoProperties() => throw new NotSupportedException();
        public IDependencyFileProperties CreateDependencyFileProperties(string currentFilePath) => throw new NotSupportedException();
    }

    /// <summary>
    /// Writes down the calls it is given: "text", [tag], {placeholder}, « and » around locked content, ‹type and › around revisions.
    /// </summary>
    class Recorder : INativeGenerationContentHandler, INativeExtractionContentHandler
    {
        /// <summary>
        /// `Calls` holds the formatted entries. `Tags` keeps the three kinds of tag properties as
        /// objects, in call order, so tests can inspect them further.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        public readonly List<IAbstractTagProperties> Tags = new List<IAbstractTagProperties>();
        /// <summary>
        /// Entries are joined with no separator, so a test compares one string such as
        /// `"a"[b"c"b]`.
        /// </summary>
        public override string ToString() => string.Join("", Calls);
        /// <summary>
        /// The text is wrapped in double quotes, so text and tag content stay apart in the string.
        /// </summary>
        public void Text(ITextProperties textInfo) => Calls.Add("\"" + textInfo.Text + "\"");
        public void InlineStartTag(IStartTagProperties tagInfo) { Tags.Add(tagInfo); Calls.Add("[" + tagInfo.TagContent); }
        public void InlineEndTag(IEndTagProperties tagInfo) { Tags.Add(tagInfo); Calls.Add(tagInfo.TagContent + "]"); }
        public void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo) { Tags.Add(tagInfo); Calls.Add("{" + tagInfo.TagContent + "}"); }
        public void LockedContentStart(ILockedContentProperties lockedContentInfo) => Calls.Add("«");
        public void LockedContentEnd() => Calls.Add("»");
        /// <summary>
        /// The revision's type is appended after ‹ as its enum name.
        /// </summary>
        public void RevisionStart(IRevisionProperties revisionInfo) => Calls.Add("‹" + revisionInfo.RevisionType);
        public void RevisionEnd() => Calls.Add("›");
        /// <summary>
        /// Structure, context, comment, paragraph and segment calls leave no trace. The record
        /// holds only inline content, locked content and revisions.
        /// </summary>
        public void StructureTag(IStructureTagProperties tagInfo) { }
        public void ChangeContext(IContextProperties newContexts) { }
        public void CustomInfo(ICustomInfoProperties info) { }
        public void LocationMark(LocationMarkerId markerId) { }
        public void CommentStart(ICommentProperties commentInfo) { }
        public void CommentEnd() { }
        public void ParagraphComments(ICommentProperties commentInfo) { }
        public void ParagraphUnitStart(IParagraphUnitProperties properties) { }
        public void ParagraphUnitEnd() { }
        public void SegmentStart(ISegmentPairProperties properties) { }
        public void SegmentEnd() { }
    }
}

namespace Garletor.FileTypeSupport.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Garletor.Core.Globalization;
    using Garletor.FileTypeSupport.Framework;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    class FileProps : Props, IFileProperties, IPersistentFileConversionProperties
    {
        /// <summary>
        /// Arguments are read as key, value pairs. An odd count throws `IndexOutOfRangeException`
        /// at the last key, and a repeated key keeps its later value.
        /// </summary>
        public FileProps(params string[] metaData)
        {
            for (var i = 0; i < metaData.Length; i += 2)
            {
                SetMetaData(metaData[i], metaData[i + 1]);
            }
        }
        /// <summary>
        /// The file is its own conversion properties, so settings through either interface land in
        /// the same object. Assigning other ones throws.
        /// </summary>
        public IPersistentFileConversionProperties FileConversionProperties { get => this; set => throw new NotSupportedException(); }
        public ICommentProperties Comments { get; set; }
        public FileId FileId { get; set; }
        public FileTypeDefinitionId FileTypeDefinitionId { get; set; }
        public string InputFilePath { get; set; }
        public string OriginalFilePath { get; set; }
        public DateTime CreationDate { get; set; }
        public Codepage OriginalEncoding { get; set; }
        public Codepage PreferredTargetEncoding { get; set; }
        public Language SourceLanguage { get; set; }
        public Language TargetLanguage { get; set; }
        public SniffInfo FileSnifferInfo { get; set; }
        /// <summary>
        /// Each read returns a new empty list, so items added to it are not kept.
        /// </summary>
        public IList<IDependencyFileProperties> DependencyFiles => new List<IDependencyFileProperties>();
        public void AddDependencyFile(IDependencyFileProperties dependencyFile) => throw new NotSupportedException();
        public void RemoveDependencyFile(IDependencyFileProperties dependencyFile) => throw new NotSupportedException();
        /// <summary>
        /// Stored values go into the same metadata dictionary, visible through `GetMetaData` as
        /// well.
        /// </summary>
        public void StoreValue(string key, string value) => SetMetaData(key, value);
        public string GetValue(string key) => GetMetaData(key);
        public bool HasValue(string key) => MetaDataContainsKey(key);
    }
}
