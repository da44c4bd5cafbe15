/*
 * Wraps the framework's item and properties factories, looking them up through the framework
 * container on every call, so it uses whichever factory the container currently returns. Tags get
 * their ids from one counter held by this instance and shared by placeholders and tag pairs, so
 * ids stay distinct across both kinds.
 */
using System;
using System.Globalization;
using System.Threading;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Makes the items of the bilingual content with the factories the framework gave the parser or
	/// writer; every tag gets a tag id of its own.
	/// </summary>
	internal class GarletorFrameworkService : IGarletorFrameworkService
	{
		private readonly IFrameworkContainer _frameworkContainer;
		/// <summary>
		/// Starts at 0 and is never reset here: the first tag gets id "1", the next "2", and so on.
		/// Interlocked makes the increment atomic, so concurrent callers never get the same id.
		/// </summary>
		private int _lastTagId;

		public GarletorFrameworkService(IFrameworkContainer frameworkContainer)
		{
			_frameworkContainer = frameworkContainer;
		}

		private IDocumentItemFactory ItemFactory => _frameworkContainer.ItemFactory();

		private IPropertiesFactory PropertiesFactory => ItemFactory.PropertiesFactory;

		public IParagraphUnit CreateParagraphUnit()
		{
			return ItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
		}

		public ISegmentPairProperties CreateSegmentPairProperties()
		{
			var properties = ItemFactory.CreateSegmentPairProperties();
			// The properties come with a fresh translation origin, so callers can fill it without
			// creating one.
			properties.TranslationOrigin = ItemFactory.CreateTranslationOrigin();
			return properties;
		}

		public ISegment CreateSegment(ISegmentPairProperties segmentPairProperties)
		{
			return ItemFactory.CreateSegment(segmentPairProperties);
		}

		public IText CreateText(string inputText)
		{
			return ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(inputText));
		}

		public IContextInfo CreateContextInfo(string contextType)
		{
			return PropertiesFactory.CreateContextInfo(contextType);
		}

		public IStructureInfo CreateStructureInfo(IContextInfo contextInfo, IStructureInfo parent)
		{
			return PropertiesFactory.CreateStructureInfo(contextInfo, true, parent);
		}

		public IPlaceholderTag CreatePlaceholder(string tagContent)
		{
			var properties = PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
			properties.TagId = NextTagId();
			return ItemFactory.CreatePlaceholderTag(properties);
		}

		public ITagPair CreateTagPair(string startTagContent, string endTagContent)
		{
			var startTagProperties = PropertiesFactory.CreateStartTagProperties(startTagContent);
			startTagProperties.TagId = NextTagId();
			// Only the start tag gets an id here; the end tag properties are created without one.
			return ItemFactory.CreateTagPair(startTagProperties, PropertiesFactory.CreateEndTagProperties(endTagContent));
		}

		public ICommentMarker CreateCommentMarker(string commentText, Severity severity = Severity.Low)
		{
			// The marker holds a comment list with just this one comment, of Low severity unless
			// told otherwise.
			var comments = CreateCommentProperties();
			comments.Add(CreateComment(commentText, severity));
			return ItemFactory.CreateCommentMarker(comments);
		}

		public ICommentProperties CreateCommentProperties()
		{
			return PropertiesFactory.CreateCommentProperties();
		}

		public IComment CreateComment(string commentText, Severity severity)
		{
			return PropertiesFactory.CreateComment(commentText, string.Empty, severity);
		}

		public ILockedContent CreateLockedContent()
		{
			// Locked content is created with the Manual lock type, while paragraph units are
			// created Unlocked.
			return ItemFactory.CreateLockedContent(PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual));
		}

		private TagId NextTagId()
		{
			return new TagId(Interlocked.Increment(ref _lastTagId).ToString(CultureInfo.InvariantCulture));
		}
	}
}
