/*
 * Items is a List that also serves as a markup container, so Paragraph and Segment hold their
 * children directly and can nest. Text serves as its own properties object, and ItemFactory builds
 * segments, pair properties and text while acting as its own properties factory. WordLists serves
 * one culture's word lists as UTF-8 bytes. Members the tests do not reach throw
 * NotImplementedException, so a new code path that hits one fails at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.Language.Tests.Bilingual
{
	// A small in-memory bilingual content model for the segmentor's tests: paragraphs, segments and
	// text, made through an item factory as a bilingual file's content is.

	abstract class Items : List<IAbstractMarkupData>, IAbstractMarkupDataContainer
	{
		/// <summary>
		/// Walks depth-first in pre-order: each item, then all descendants of any item that is
		/// itself Items. A paragraph [text, segment[text]] yields text, segment, inner text. Only
		/// Items containers are descended.
		/// </summary>
		public IEnumerable<IAbstractMarkupData> AllSubItems => this.SelectMany(i => new[] { i }.Concat(i is Items c ? c.AllSubItems : Enumerable.Empty<IAbstractMarkupData>()));
		/// <summary>
		/// Takes count items starting at startIndex and appends them in order to destination.
		/// GetRange copies before RemoveRange, so the moved items survive the removal. With
		/// [a,b,c,d], MoveItemsTo(dest, 1, 2) leaves [a,d] and dest gains b,c. A range past the end
		/// throws from List. Parents of the moved items are not updated.
		/// </summary>
		public void MoveItemsTo(IAbstractMarkupDataContainer destination, int startIndex, int count)
		{
			List<IAbstractMarkupData> moved = GetRange(startIndex, count);
			RemoveRange(startIndex, count);
			moved.ForEach(destination.Add);
		}
		public IEnumerable<Location> Locations => throw new NotImplementedException();
		public IAbstractMarkupData Find(Predicate<IAbstractMarkupData> match) => throw new NotImplementedException();
		public IAbstractMarkupDataContainer Split(int splitBeforeItemIndex) => throw new NotImplementedException();
		public void ForEachSubItem(Action<IAbstractMarkupData> action) => throw new NotImplementedException();
		public Location Find(Location startLocation, Predicate<Location> match) => throw new NotImplementedException();
		public void MoveAllItemsTo(IAbstractMarkupDataContainer destinationContainer) => throw new NotImplementedException();
		public void MoveAllItemsTo(IAbstractMarkupDataContainer destinationContainer, int insertAtIndex) => throw new NotImplementedException();
		public void MoveItemsTo(IAbstractMarkupDataContainer destinationContainer, int destinationIndex, int startIndex, int count) => throw new NotImplementedException();

		/// <summary>The content as text, a segment written as [id:content].</summary>
		public override string ToString() => string.Concat(this.Select(i => i is Segment s ? "[" + s.Properties.Id + ":" + s + "]" : i.ToString()));
	}

	/// <summary>
	/// The constructor wraps each string in a Text, so new Paragraph("a", "b") holds two text
	/// items. Parent and TextDirection are stored, and every other member throws.
	/// </summary>
	class Paragraph : Items, IParagraph
	{
		public Paragraph(params string[] texts) { foreach (string t in texts) Add(new Text(t)); }
		public IParagraphUnit Parent { get; set; }
		public bool IsSource => throw new NotImplementedException();
		public bool IsTarget => throw new NotImplementedException();
		public Direction TextDirection { get; set; }
		public object Clone() => throw new NotImplementedException();
		public string GetMetaData(string key) => throw new NotImplementedException();
		public void SetMetaData(string key, string value) => throw new NotImplementedException();
		public bool RemoveMetaData(string key) => throw new NotImplementedException();
		public bool MetaDataContainsKey(string key) => throw new NotImplementedException();
		public void ClearMetaData() => throw new NotImplementedException();
		public IEnumerable<KeyValuePair<string, string>> MetaData => throw new NotImplementedException();
		public bool HasMetaData => throw new NotImplementedException();
		public int MetaDataCount => throw new NotImplementedException();
	}

	/// <summary>
	/// Base for leaf items. Only Parent is stored, and each leaf supplies its own Clone.
	/// </summary>
	abstract class Item : IAbstractMarkupData
	{
		public IAbstractMarkupDataContainer Parent { get; set; }
		public int IndexInParent => throw new NotImplementedException();
		public IParagraph ParentParagraph => throw new NotImplementedException();
		public void RemoveFromParent() => throw new NotImplementedException();
		public void AcceptVisitor(IMarkupDataVisitor visitor) => throw new NotImplementedException();
		public abstract object Clone();
	}

	/// <summary>
	/// A segment is both a container of content and an item in a paragraph. Its pair properties,
	/// which hold id and confirmation level, are given at construction.
	/// </summary>
	class Segment : Items, ISegment
	{
		public Segment(ISegmentPairProperties properties) { Properties = properties; }
		public ISegmentPairProperties Properties { get; set; }
		public IParagraphUnit ParentParagraphUnit => throw new NotImplementedException();
		public IAbstractMarkupDataContainer Parent { get; set; }
		public int IndexInParent => throw new NotImplementedException();
		public IParagraph ParentParagraph => throw new NotImplementedException();
		public void RemoveFromParent() => throw new NotImplementedException();
		public void AcceptVisitor(IMarkupDataVisitor visitor) => throw new NotImplementedException();
		public object Clone() => throw new NotImplementedException();
	}

	class Text : Item, IText, ITextProperties
	{
		/// <summary>
		/// Text is its own ITextProperties. The Text property is implemented explicitly, so it is
		/// reached only through Properties.Text, and ToString reads whatever object Properties
		/// currently points at.
		/// </summary>
		public Text(string text) { Properties = this; ((ITextProperties)this).Text = text; }
		public ITextProperties Properties { get; set; }
		string ITextProperties.Text { get; set; }
		/// <summary>
		/// The clone is a new independent Text with the same string.
		/// </summary>
		public override object Clone() => new Text(Properties.Text);
		public override string ToString() => Properties.Text;
	}

	/// <summary>
	/// A plain settable bag of pair properties; only Clone throws.
	/// </summary>
	class PairProperties : ISegmentPairProperties
	{
		public SegmentId Id { get; set; }
		public ConfirmationLevel ConfirmationLevel { get; set; }
		public ITranslationOrigin TranslationOrigin { get; set; }
		public bool IsLocked { get; set; }
		public object Clone() => throw new NotImplementedException();
	}

	/// <summary>
	/// Pairs a source and a target Paragraph and is never a structure unit. Segment-pair lookups
	/// throw, so code under test must walk the paragraphs.
	/// </summary>
	class Unit : IParagraphUnit
	{
		public Unit(Paragraph source, Paragraph target) { Source = source; Target = target; }
		public IParagraphUnitProperties Properties { get; set; }
		public IParagraph Source { get; set; }
		public IParagraph Target { get; set; }
		public bool IsStructure => false;
		public IEnumerable<ISegmentPair> SegmentPairs => throw new NotImplementedException();
		public ISegmentPair GetSegmentPair(SegmentId id) => throw new NotImplementedException();
		public ISegment GetSourceSegment(SegmentId id) => throw new NotImplementedException();
		public ISegment GetTargetSegment(SegmentId id) => throw new NotImplementedException();
		public object Clone() => throw new NotImplementedException();
	}

	/// <summary>
	/// Holds languages, repetitions and paths as plain settable values; only Clone throws.
	/// </summary>
	class Documents : IDocumentProperties
	{
		public Garletor.Core.Globalization.Language SourceLanguage { get; set; }
		public Garletor.Core.Globalization.Language TargetLanguage { get; set; }
		public IRepetitionsTable Repetitions { get; set; }
		public string LastOpenedAsPath { get; set; }
		public string LastSavedAsPath { get; set; }
		public object Clone() => throw new NotImplementedException();
	}

	class ItemFactory : IDocumentItemFactory, IPropertiesFactory
	{
		/// <summary>
		/// The factory returns itself as the properties factory, and assigning another one throws.
		/// </summary>
		public IPropertiesFactory PropertiesFactory { get => this; set => throw new NotImplementedException(); }
		public ISegment CreateSegment(ISegmentPairProperties properties) => new Segment(properties);
		public ISegmentPairProperties CreateSegmentPairProperties() => new PairProperties();
		/// <summary>
		/// Only the string is copied out of the given properties, so the new Text never shares the
		/// caller's properties object.
		/// </summary>
		public IText CreateText(ITextProperties textProperties) => new Text(textProperties.Text);
		/// <summary>
		/// A new Text serves as the text properties; CreateText later copies its string.
		/// </summary>
		public ITextProperties CreateTextProperties(string text) => new Text(text);
		public IDocumentProperties CreateDocumentProperties() => throw new NotImplementedException();
		public IFileProperties CreateFileProperties() => throw new NotImplementedException();
		public IParagraphUnit CreateParagraphUnit(LockTypeFlags flags) => throw new NotImplementedException();
		public ISegmentPair CreateSegmentPair(ISegment source, ISegment target) => throw new NotImplementedException();
		public ITranslationOrigin CreateTranslationOrigin() => throw new NotImplementedException();
		public ITagPair CreateTagPair(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties) => throw new NotImplementedException();
		public IPlaceholderTag CreatePlaceholderTag(IPlaceholderTagProperties tagProperties) => throw new NotImplementedException();
		public ILockedContent CreateLockedContent(ILockedContentProperties lockedContentProperties) => throw new NotImplementedException();
		public ICommentMarker CreateCommentMarker(ICommentProperties comments) => throw new NotImplementedException();
		public ILocationMarker CreateLocationMarker() => throw new NotImplementedException();
		public IOtherMarker CreateOtherMarker() => throw new NotImplementedException();
		public IRevisionProperties CreateRevisionProperties(RevisionType type) => throw new NotImplementedException();
		public IRevisionMarker CreateRevision(IRevisionProperties revisionProperties) => throw new NotImplementedException();
		public IRevisionMarker CreateFeedback(IRevisionProperties revisionProperties) => throw new NotImplementedException();
		/// <summary>
		/// A plain property that stays null until set.
		/// </summary>
		public IFormattingItemFactory FormattingItemFactory { get; set; }
		public IStartTagProperties CreateStartTagProperties(string tagContent) => throw new NotImplementedException();
		public IEndTagProperties CreateEndTagProperties(string tagContent) => throw new NotImplementedException();
		public IPlaceholderTagProperties CreatePlaceholderTagProperties(string tagContent) => throw new NotImplementedException();
		public IStructureTagProperties CreateStructureTagProperties(string tagContent) => throw new NotImplementedException();
		public ILockedContentProperties CreateLockedContentProperties(LockTypeFlags lockType) => throw new NotImplementedException();
		public IContextProperties CreateContextProperties() => throw new NotImplementedException();
		public IContextInfo CreateContextInfo(string contextType) => throw new NotImplementedException();
		public IStructureInfo CreateStructureInfo() => throw new NotImplementedException();
		public IStructureInfo CreateStructureInfo(IContextInfo contextInfo, bool mustUseDisplayName, IStructureInfo parentStructure) => throw new NotImplementedException();
		public ISubSegmentProperties CreateSubSegmentProperties(int startOffset, int length) => throw new NotImplementedException();
		public ICommentProperties CreateCommentProperties() => throw new NotImplementedException();
		public IComment CreateComment(string text, string author, Severity severity) => throw new NotImplementedException();
		public IRevisionProperties CreateFeedbackProperties(RevisionType type) => throw new NotImplementedException();
		public ICustomInfoProperties CreateCustomInfoProperties() => throw new NotImplementedException();
		public IDependencyFileProperties CreateDependencyFileProperties(string currentFilePath) => throw new NotImplementedException();
	}

	/// <summary>
	/// Word lists of one language, as a translation memory keeps them: text, one entry a line.
	/// </summary>
	class WordLists : IResourceDataAccessor
	{
		/// <summary>
		/// Compared by exact string equality with the requested culture's Name.
		/// </summary>
		private readonly string _culture;
		/// <summary>
		/// Entries for each resource type; a type with no key has no list.
		/// </summary>
		private readonly Dictionary<LanguageResourceType, string[]> _lists;

		public WordLists(string culture, Dictionary<LanguageResourceType, string[]> lists) { _culture = culture; _lists = lists; }

		/// <summary>
		/// Returns bytes only when the culture name matches exactly and the type has a list;
		/// otherwise it returns null, and fallback is ignored. Entries are joined with CRLF, with
		/// no trailing break, and GetBytes adds no byte-order mark. The list "Mr.", "Dr." becomes
		/// the bytes of Mr.\r\nDr..
		/// </summary>
		public byte[] GetResourceData(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			return culture.Name == _culture && _lists.TryGetValue(t, out string[] words) ? Encoding.UTF8.GetBytes(string.Join("\r\n", words)) : null;
		}
		public ResourceStatus GetResourceStatus(CultureCode culture, LanguageResourceType t, bool fallback) => throw new NotImplementedException();
		public Stream ReadResourceData(CultureCode culture, LanguageResourceType t, bool fallback) => throw new NotImplementedException();
		public List<CultureInfo> GetSupportedCultures(LanguageResourceType t) => throw new NotImplementedException();
	}
}
