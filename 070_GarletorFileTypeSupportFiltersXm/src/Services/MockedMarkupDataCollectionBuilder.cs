using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.Common.WhitespaceProcessing;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	/// <summary>
	/// This is a dummy storage mechanism that collects the markup data into a paragraph.
	/// </summary>
	internal sealed class MockedMarkupDataCollectionBuilder
	{
		/// <summary>
		/// The not normalizable range metadata tag.
		/// </summary>
		private const string NormalizationBlockedRangeMetadata = "NORMALIZATION_BLOCKED_RANGE_MARKER";

		/// <summary>
		/// A paragraph will hold the items being created during the parse. 
		/// </summary>
		private IParagraph _collectedItems;

		/// <summary>
		/// The current start tag builder.
		/// </summary>
		private readonly StringBuilder _currentStartTagBuilder;

		/// <summary>
		/// The whitespace setting for the current start tag.
		/// </summary>
		private EntityWhitespaceSetting _whitespaceSettingForCurrentStartTag;

		/// <summary>
		/// A collection stack to hold the current tag pair, prior and new tag pairs
		/// </summary>
		private readonly Stack<IAbstractMarkupDataContainer> _collectionStack;

		/// <summary>
		/// Track Not Normalizable Range Tag Pairs
		/// </summary>
		private readonly Stack<ITagPair> _notNormalizableRangeTagPairs;

		/// <summary>
		/// Instantiates a new MockedMarkupDataCollectionBuilder.
		/// </summary>
		public MockedMarkupDataCollectionBuilder()
		{
			_collectedItems = new Paragraph();
			_collectionStack = new Stack<IAbstractMarkupDataContainer>();
			// The paragraph sits at the bottom of the stack so every item always has a container
			// to be added to.
			_collectionStack.Push(_collectedItems);
			_notNormalizableRangeTagPairs = new Stack<ITagPair>();
			_currentStartTagBuilder = new StringBuilder();
		}

		/// <summary>
		/// Starts a partial start tag.
		/// </summary>
		/// <param name="tagContent">The start tag content.</param>
		public void PartialStartTag( string tagContent, EntityWhitespaceSetting whitespaceSetting = null )
		{
			_currentStartTagBuilder.Append( tagContent );
			if( whitespaceSetting != null )
			{
				_whitespaceSettingForCurrentStartTag = whitespaceSetting;
			}
		}

		/// <summary>
		/// Finishes a start tag.
		/// </summary>
		/// <param name="ending">The ending to the tag (">" or "/>").</param>
		public void FinishStartTag( string ending )
		{
			_currentStartTagBuilder.Append( ending );
			string tagContent = _currentStartTagBuilder.ToString();
			_currentStartTagBuilder.Clear();

			ITagPair tagPair = new TagPair
			{
				StartTagProperties = new StartTagProperties
				{
					TagContent = tagContent
				},
				EndTagProperties = new EndTagProperties
				{
					TagContent = ""
				}
			};
			// A setting passed to any partial start tag applies to the whole tag; it is cleared
			// here so it never leaks onto the next start tag.
			if( _whitespaceSettingForCurrentStartTag != null )
			{
				AddWhitespaceMetadata( tagPair.StartTagProperties, _whitespaceSettingForCurrentStartTag );
				_whitespaceSettingForCurrentStartTag = null;
			}
			// Added to its parent first, then pushed, so following text and tags nest inside this
			// pair until EndTag pops it.
			_collectionStack.Peek().Add( tagPair );
			_collectionStack.Push( tagPair );
		}

		/// <summary>
		/// Finishes a start tag as a placeholder.
		/// </summary>
		/// <param name="ending">The ending to the tag .</param>
		public void FinishStartTagAsPlaceholder( string ending )
		{
			_currentStartTagBuilder.Append( ending );
			Placeholder( _currentStartTagBuilder.ToString() );
			_currentStartTagBuilder.Clear();
			// A start tag that becomes a placeholder opens no pair, so its pending whitespace
			// setting is dropped.
			_whitespaceSettingForCurrentStartTag = null;
		}

		/// <summary>
		/// Sends in an end tag. Closes off the current tag pair.
		/// </summary>
		/// <param name="tagContent">End tag content.</param>
		public void EndTag( string tagContent )
		{
			IAbstractMarkupDataContainer parentContainer = _collectionStack.Peek();
			var parentTagPair = parentContainer as ITagPair;
			// An end tag cannot close a blocked range pair or the paragraph itself; it is kept as
			// a lone end tag with an empty start instead of popping the stack.
			if( parentTagPair == null || parentTagPair.StartTagProperties.MetaDataContainsKey( NormalizationBlockedRangeMetadata ) )
			{
				// If parentTagPair is null then we are closing a NormalizationBlockedRange 
				// or we are looking down at the bottom of the container stack and
				// the BlockedRange Placeholders are acting as paragraph delimiters
				var tagPair = new TagPair
				{
					StartTagProperties = new StartTagProperties
					{
						TagContent = ""
					},
					EndTagProperties = new EndTagProperties
					{
						TagContent = tagContent
					}
				};
				parentContainer.Add( tagPair );
				return;
			}

			//end tag is closing a regular tag pair
			( ( TagPair )parentContainer ).EndTagProperties.TagContent = tagContent;
			// Only a regular tag pair is popped, so the stack depth always matches the open start
			// tags.
			_collectionStack.Pop();
		}

		/// <summary>
		/// Sends in placeholder content. This is just a placeholder.
		/// </summary>
		/// <param name="tagContent">The tag content itself.</param>
		public void Placeholder( string tagContent )
		{
			_whitespaceSettingForCurrentStartTag = null;
			var placeholderTag = new PlaceholderTag
			{
				Properties = new PlaceholderTagProperties
				{
					TagContent = tagContent
				}
			};

			// Marks the tag as a placeholder by metadata keyed on the enum name, with value
			// "True".
			placeholderTag.Properties.SetMetaData( TagType.Placeholder.ToString(), bool.TrueString );
			_collectionStack.Peek().Add( placeholderTag );
		}

		/// <summary>
		/// Sends in "normal" text.
		/// </summary>
		/// <param name="text"></param>
		public void Text( string text )
		{
			var textContent = new Text
			{
				Properties = new TextProperties
				{
					Text = text
				}
			};

			_collectionStack.Peek().Add( textContent );
		}

		/// <summary>
		/// Flushes its existing items.
		/// </summary>
		public IParagraph Flush()
		{
			IParagraph returnObject = _collectedItems;
			// Resetting the stack and range tracking means an unbalanced paragraph cannot leak
			// open pairs into the next one.
			_collectionStack.Clear();
			_collectedItems = new Paragraph();
			_collectionStack.Push( _collectedItems );
			_notNormalizableRangeTagPairs.Clear();

			return returnObject;
		}

		/// <summary>
		/// Starts a not normalizable paragraph range inside of the current tagPair, tagContent and text.
		/// </summary>
		public void StartNotNormalizableRange()
		{
			ITagPair tagPair = new TagPair
			{
				StartTagProperties = new StartTagProperties
				{
					TagContent = ""
				},
				EndTagProperties = new EndTagProperties
				{
					TagContent = ""
				}
			};

			// Whitespace inside the range is always preserved, whatever the enclosing element's
			// setting.
			AddWhitespaceMetadata( tagPair.StartTagProperties, new EntityWhitespaceSetting
			{
				WhitespaceSetting = "AlwaysPreserve"
			} );

			tagPair.StartTagProperties.SetMetaData( NormalizationBlockedRangeMetadata, bool.TrueString );
			_collectionStack.Peek().Add( tagPair );
			_collectionStack.Push( tagPair );

			// Tracked separately so EndNotNormalizableRange can find this pair even if regular
			// tags opened inside it were never closed.
			_notNormalizableRangeTagPairs.Push( tagPair );
		}

		/// <summary>
		/// Ends a not normalizable paragraph range inside of the current tagPair, tagContent and text.
		/// </summary>
		public void EndNotNormalizableRange()
		{
			// An empty stack means no range is open, so there is nothing to unwind.
			if( _notNormalizableRangeTagPairs.Count == 0 )
			{
				//this was called because there had been a tagContent after a start tag, leading to a not normalizable marker
				//being turned into a placeholder
				return;
			}
			//Find the not normalizable most recently added to the collection stack
			ITagPair mostRecentlyAddedTagPair = _notNormalizableRangeTagPairs.Pop();

			IAbstractMarkupDataContainer potentiallyContainingTagPair = _collectionStack.Peek();
			// Pops any regular pairs left open inside the range, stopping at the range pair or at
			// the paragraph, which is never popped.
			while( !( potentiallyContainingTagPair is IParagraph ) && potentiallyContainingTagPair != mostRecentlyAddedTagPair )
			{
				_collectionStack.Pop();
				potentiallyContainingTagPair = _collectionStack.Peek();
			}
			// Reaching the paragraph means the range pair was not on the stack, so nothing more is
			// popped.
			if( !( potentiallyContainingTagPair is IParagraph ) )
			{
				_collectionStack.Pop();
			}
		}

		/// <summary>
		/// Sets whitespace metadata on the given metadata container (for a start tag) using the given whitespace settings.
		/// </summary>
		/// <param name="metadataContainer">The metadata container (must be a start tag).</param>
		/// <param name="setting">The whitespace setting.</param>
		private void AddWhitespaceMetadata( IMetaDataContainer metadataContainer, EntityWhitespaceSetting setting )
		{
			metadataContainer.SetMetaData( "WhitespaceHandling", WhitespaceHandlingHelper.BuildWhitespaceMetadata( setting ) );
		}
	}
}
