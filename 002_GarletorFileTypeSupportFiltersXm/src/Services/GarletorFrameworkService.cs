/*
 * Builds bilingual content items (text, tags, tag pairs, locked content, comments, contexts and
 * paragraph units) with the item and properties factories reached through the framework container.
 * Each factory access calls the container's delegate again, so the service uses whatever factory
 * the parser holds at the time of the call, not at construction. Placeholder and start tags get
 * ids from a counter kept by the instance.
 */
using System.Threading;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Services
{
	/// <summary>
	/// Makes bilingual content with the item factory the framework gave the parser; each tag gets
	/// an id of its own.
	/// </summary>
	internal class GarletorFrameworkService : IGarletorFrameworkService
	{
		private readonly IFrameworkContainer _frameworkContainer;
		/// <summary>
		/// Last tag id handed out. It starts at 0, so the first id is "1", and it is never reset
		/// for the life of the instance.
		/// </summary>
		private int _lastTagId;

		public GarletorFrameworkService(IFrameworkContainer frameworkContainer)
		{
			_frameworkContainer = frameworkContainer;
		}

		/// <summary>
		/// Invokes the container's delegate on every use. If that delegate has not been assigned,
		/// invoking it throws a NullReferenceException.
		/// </summary>
		private IDocumentItemFactory ItemFactory => _frameworkContainer.ItemFactory();

		private IPropertiesFactory PropertiesFactory => ItemFactory.PropertiesFactory;

		public IBilingualContentHandler Output => _frameworkContainer.Output();

		public IText CreateText(string text)
		{
			return ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(text));
		}

		public IPlaceholderTag CreatePlaceholderTag(string tagContent)
		{
			var properties = PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
			properties.TagId = NextTagId();
			return ItemFactory.CreatePlaceholderTag(properties);
		}

		public ITagPair CreateTagPair(string startTagContent, string endTagContent)
		{
			var startTagProperties = PropertiesFactory.CreateStartTagProperties(startTagContent);
			startTagProperties.TagId = NextTagId();
			// Only the start tag gets an id from the counter; the end tag properties are created
			// without one.
			return ItemFactory.CreateTagPair(startTagProperties, PropertiesFactory.CreateEndTagProperties(endTagContent));
		}

		public IAbstractMarkupDataContainer CreateContainer()
		{
			// The container is the source of a new unlocked paragraph unit; the unit itself is not
			// kept.
			return ItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked).Source;
		}

		public ILockedContent CreateLockedContent()
		{
			return ItemFactory.CreateLockedContent(PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual));
		}

		public IContextInfo CreateContextInfo(string contextType)
		{
			return PropertiesFactory.CreateContextInfo(contextType);
		}

		public IContextProperties CreateContextProperties()
		{
			return PropertiesFactory.CreateContextProperties();
		}

		public ICommentProperties CreateCommentProperties()
		{
			return PropertiesFactory.CreateCommentProperties();
		}

		public IComment CreateComment(string text)
		{
			// Every comment made here has Low severity.
			return PropertiesFactory.CreateComment(text, string.Empty, Severity.Low);
		}

		public IStructureInfo CreateStructureInfo(IContextInfo contextInfo, bool mustUseDisplayName)
		{
			return PropertiesFactory.CreateStructureInfo(contextInfo, mustUseDisplayName, null);
		}

		public IParagraphUnit CreateParagraphUnit()
		{
			return ItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
		}

		public IParagraphUnit CreateParagraphUnit(IContextProperties contextProperties)
		{
			var paragraphUnit = CreateParagraphUnit();
			// Replaces the new unit's contexts with the ones given.
			paragraphUnit.Properties.Contexts = contextProperties;
			return paragraphUnit;
		}

		public IParagraphUnit CreateStructureParagraphUnit()
		{
			// Uses the Structure lock flag, unlike the unlocked units made above.
			return ItemFactory.CreateParagraphUnit(LockTypeFlags.Structure);
		}

		private TagId NextTagId()
		{
			// Invariant culture keeps the digits independent of the thread's culture, and
			// Interlocked keeps ids distinct under concurrent calls. For example, the third tag
			// made gets "3".
			return new TagId(Interlocked.Increment(ref _lastTagId).ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
