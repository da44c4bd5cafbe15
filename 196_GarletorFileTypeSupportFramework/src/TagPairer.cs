/*
 * Turns a stream of inline tags and text into paired start/end tags where the tag content shows
 * they belong together, and into placeholders where it does not. Each incoming item is classified
 * by the shape of its markup and buffered on a stack of groups until an end tag balances every
 * open start tag. The balanced stack is then written out: the outermost start and end become a
 * paired tag, and the groups between them are handled the same way. Structure tags, custom info,
 * context changes and end of input flush the buffer unpaired, so pairing never spans those events.
 * A single counter numbers the tag ids.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Garletor.FileTypeSupport.Framework.Adapter.TagProcessing
{
	/// <summary>
	/// Sits in the native extraction pipeline: it receives content events and forwards them to
	/// base.Output, sometimes changed or delayed.
	/// </summary>
	public class TagPairer : AbstractNativeExtractionContentProcessor, INativeContentCycleAware
	{
		private IPersistentFileConversionProperties _FileConversionProperties;

		/// <summary>
		/// Count of start tags on the stack still awaiting a CompleteEndTag. When it drops to zero
		/// the stack is balanced and gets written.
		/// </summary>
		private int _UnclosedStartTagsOnStack;

		/// <summary>
		/// When false, BuildFF2Groups declines every item, so each call forwards unchanged.
		/// </summary>
		private bool _bConvertToPairedTags = true;

		/// <summary>
		/// Shared by the "st", "ph" and "pt" prefixes, so ids are unique across all three. For
		/// example, a first placeholder gets "ph1" and a following paired tag gets "pt2".
		/// </summary>
		private int _nTagIDCount = 1;

		/// <summary>
		/// Each inner list is one group: a start-like item (or end tag) followed by the text and
		/// tag fragments that came after it.
		/// </summary>
		private List<List<TagItemPair>> _TagPartStack = new List<List<TagItemPair>>();

		/// <summary>
		/// Pairs a buffered item (tag or text properties) with its classification. The
		/// classification may later be narrowed in place.
		/// </summary>
		private class TagItemPair
		{
			public object _first;

			public TagPartType _second;

			public object first
			{
				get
				{
					return this._first;
				}
				set
				{
					this._first = value;
				}
			}

			public TagPairer.TagPartType second
			{
				get
				{
					return this._second;
				}
				set
				{
					this._second = value;
				}
			}

			public TagItemPair(object first, TagPairer.TagPartType second)
			{
				this._first = first;
				this._second = second;
			}
		}

		private enum TagEdge
		{
			TagEdgeRound,
			TagEdgeAngle,
			TagEdgeSplit,
			TagEdgeInvalid
		}

		/// <summary>
		/// Flags, so a fragment can be ambiguous: a leading "&lt;" fragment is both
		/// SplitStartTagFirst and SplitStandaloneTagFirst until its closing part decides. The last
		/// three members are masks over the part kinds.
		/// </summary>
		[Flags]
		protected enum TagPartType
		{
			Unknown = 0,
			SplitStartTagFirst = 1,
			SplitStartTagMiddle = 2,
			SplitStartTagEnd = 4,
			CompleteEndTag = 8,
			CompleteStartTag = 0x10,
			SplitStandaloneTagFirst = 0x20,
			SplitStandaloneTagMiddle = 0x40,
			SplitStandaloneTagLast = 0x80,
			CompleteStandaloneTag = 0x100,
			NormalText = 0x200,
			Ff1FormatGroupText = 0x400,
			PairedTagPart = 0x41F,
			StandaloneTagPart = 0x5E0,
			TagPart = 0x5FF
		}

		public TagPairer()
		{
		}

		/// <summary>
		/// Returns the kind of the most recently buffered item, or Unknown when nothing is
		/// buffered.
		/// </summary>
		private TagPairer.TagPartType GetLastTagPartType()
		{
			TagPairer.TagPartType result;
			if (this._TagPartStack == null || this._TagPartStack.Count == 0)
			{
				result = TagPairer.TagPartType.Unknown;
			}
			else
			{
				List<TagPairer.TagItemPair> list = this._TagPartStack[this._TagPartStack.Count - 1];
				if (list.Count == 0)
				{
					result = TagPairer.TagPartType.Unknown;
				}
				else
				{
					// Masking with TagPart clears the NormalText bit (0x200 & 0x5FF == 0), so
					// plain text reads as Unknown here. Ff1FormatGroupText (0x400) survives the
					// mask.
					result = (list[list.Count - 1].second & TagPairer.TagPartType.TagPart);
				}
			}
			return result;
		}

		/// <summary>
		/// Classifies purely by TagContent prefix and suffix. The order matters: "/&gt;" is tested
		/// before "&gt;", and "&lt;/" before "&lt;". For example, "&lt;br/&gt;" is
		/// CompleteStandaloneTag and "&lt;/b&gt;" is CompleteEndTag.
		/// </summary>
		protected virtual TagPairer.TagPartType GuessTagPart(IAbstractBasicTagProperties tag)
		{
			TagPairer.TagPartType result;
			if (tag.TagContent.StartsWith("<") && tag.TagContent.EndsWith("/>"))
			{
				result = TagPairer.TagPartType.CompleteStandaloneTag;
			}
			else
			{
				if (tag.TagContent.StartsWith("</") && tag.TagContent.EndsWith(">"))
				{
					result = TagPairer.TagPartType.CompleteEndTag;
				}
				else
				{
					if (tag.TagContent.StartsWith("<") && tag.TagContent.EndsWith(">"))
					{
						result = TagPairer.TagPartType.CompleteStartTag;
					}
					else
					{
						// A tag that opens but does not close cannot yet be told apart from a
						// split standalone tag, so both flags are set.
						if (tag.TagContent.StartsWith("<"))
						{
							result = (TagPairer.TagPartType.SplitStartTagFirst | TagPairer.TagPartType.SplitStandaloneTagFirst);
						}
						else
						{
							if (tag.TagContent.EndsWith("/>"))
							{
								result = TagPairer.TagPartType.SplitStandaloneTagLast;
							}
							else
							{
								if (tag.TagContent.EndsWith(">"))
								{
									result = TagPairer.TagPartType.SplitStartTagEnd;
								}
								else
								{
									// A fragment with neither edge is a middle piece of either
									// kind.
									result = (TagPairer.TagPartType.SplitStartTagMiddle | TagPairer.TagPartType.SplitStandaloneTagMiddle);
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Text items are re-emitted as text. Structure tags keep their kind with a new "st" id.
		/// Every other tag, including an unpaired start or end tag, is emitted as a placeholder
		/// with the same content and display text.
		/// </summary>
		private void WriteNonPairedItem(TagPairer.TagItemPair tagItemPair)
		{
			IAbstractTagProperties abstractTagProperties = tagItemPair.first as IAbstractTagProperties;
			// Exact comparison: a classification with extra bits would fall into the tag branch.
			if (tagItemPair.second == TagPairer.TagPartType.NormalText || tagItemPair.second == TagPairer.TagPartType.Ff1FormatGroupText)
			{
				ITextProperties textInfo = tagItemPair.first as ITextProperties;
				base.Output.Text(textInfo);
			}
			else
			{
				if (abstractTagProperties is IStructureTagProperties)
				{
					IStructureTagProperties tagInfo = (IStructureTagProperties)abstractTagProperties;
					this.SetTagId(tagInfo, "st");
					base.Output.StructureTag(tagInfo);
				}
				else
				{
					IPlaceholderTagProperties placeholderTagProperties = abstractTagProperties as IPlaceholderTagProperties;
					// Start and end tags are not placeholders, so a placeholder is built from
					// their content.
					if (placeholderTagProperties == null)
					{
						placeholderTagProperties = base.PropertiesFactory.CreatePlaceholderTagProperties(abstractTagProperties.TagContent);
						placeholderTagProperties.DisplayText = abstractTagProperties.DisplayText;
					}
					this.SetTagId(placeholderTagProperties, "ph");
					base.Output.InlinePlaceholderTag(placeholderTagProperties);
				}
			}
		}

		/// <summary>
		/// The counter is post-incremented, so the id uses the current value and the next call gets
		/// the following one.
		/// </summary>
		protected virtual void SetTagId(IAbstractTagProperties tagProperties, string prefix)
		{
			tagProperties.TagId = new TagId(prefix + this._nTagIDCount++.ToString(CultureInfo.InvariantCulture));
		}

		private void WriteTagListAsNonPaired(List<TagPairer.TagItemPair> tagList)
		{
			foreach (TagPairer.TagItemPair current in tagList)
			{
				this.WriteNonPairedItem(current);
			}
		}

		/// <summary>
		/// Flushes every buffered group unpaired in arrival order and resets the open start tag
		/// count, leaving the buffer empty.
		/// </summary>
		private void WriteStackAsNonPaired(List<List<TagPairer.TagItemPair>> tagStack)
		{
			foreach (List<TagPairer.TagItemPair> current in tagStack)
			{
				this.WriteTagListAsNonPaired(current);
			}
			tagStack.Clear();
			this._UnclosedStartTagsOnStack = 0;
		}

		/// <summary>
		/// Writes a stack that is expected to be balanced. It pairs the first start group with the
		/// last group, which must be an end tag, and then recurses into each balanced run of groups
		/// between them. Any shape it cannot pair is flushed unpaired.
		/// </summary>
		private void PopAndWriteStack(List<List<TagPairer.TagItemPair>> tagStack)
		{
			if (tagStack.Count < 2)
			{
				this.WriteStackAsNonPaired(tagStack);
			}
			else
			{
				List<TagPairer.TagItemPair> tagList = tagStack[0];
				TagPairer.TagPartType first = tagList[0].second;
				// Leading standalone tags or plain text cannot open a pair, so they are written
				// first. The loop stops while at least one group remains.
				while (tagStack.Count > 1 && (first == TagPairer.TagPartType.SplitStandaloneTagFirst || first == TagPairer.TagPartType.CompleteStandaloneTag || first == TagPairer.TagPartType.NormalText))
				{
					this.WriteTagListAsNonPaired(tagList);
					tagStack.RemoveAt(0);
					tagList = tagStack[0];
					first = tagList[0].second;
				}
				if (tagStack.Count < 2)
				{
					this.WriteStackAsNonPaired(tagStack);
				}
				else
				{
					List<TagPairer.TagItemPair> endTagList = tagStack[tagStack.Count - 1];
					TagPairer.TagPartType second = endTagList[0].second;
					// Only a resolved split start (exact SplitStartTagFirst) or a complete start
					// can pair with an end tag. An unresolved ambiguous first part (0x21) fails
					// here.
					if (tagList.Count == 0 || endTagList.Count == 0 || ((first != TagPairer.TagPartType.SplitStartTagFirst && first != TagPairer.TagPartType.CompleteStartTag) || second != TagPairer.TagPartType.CompleteEndTag))
					{
						this.WriteStackAsNonPaired(tagStack);
					}
					else
					{
						// Collects start tag pieces so that even indices hold markup fragments and
						// odd indices hold in-tag text. The loop breaks as soon as that
						// alternation is violated, or once the tag's final piece is reached.
						IList<string> tagContents = new List<string>();
						IList<string> displayTexts = new List<string>();
						TagPairer.TagPartType tagPartType = TagPairer.TagPartType.Unknown;
						bool startTagComplete = false;
						int count = tagList.Count;
						int i = 0;
						while (i < count)
						{
							TagPairer.TagItemPair tagItemPair = tagList[i];
							TagPairer.TagPartType currentPartType = tagItemPair.second;
							if (tagPartType == TagPairer.TagPartType.Unknown && currentPartType == TagPairer.TagPartType.CompleteStartTag)
							{
								if (tagContents.Count != 0)
								{
									break;
								}
								IAbstractTagProperties abstractTagProperties = (IAbstractTagProperties)tagItemPair.first;
								tagContents.Add(abstractTagProperties.TagContent);
								displayTexts.Add(abstractTagProperties.DisplayText);
								startTagComplete = true;
								break;
							}
							else
							{
								if (tagPartType == TagPairer.TagPartType.Unknown && currentPartType == TagPairer.TagPartType.SplitStartTagFirst)
								{
									if (tagContents.Count != 0)
									{
										break;
									}
									IAbstractTagProperties splitFirstPartProperties = (IAbstractTagProperties)tagItemPair.first;
									tagContents.Add(splitFirstPartProperties.TagContent);
									displayTexts.Add(splitFirstPartProperties.DisplayText);
								}
								else
								{
									if (tagPartType == TagPairer.TagPartType.Ff1FormatGroupText && currentPartType == TagPairer.TagPartType.SplitStartTagMiddle)
									{
										if (tagContents.Count % 2 != 0)
										{
											break;
										}
										IAbstractTagProperties splitMiddlePartProperties = (IAbstractTagProperties)tagItemPair.first;
										tagContents.Add(splitMiddlePartProperties.TagContent);
										displayTexts.Add(splitMiddlePartProperties.DisplayText);
									}
									else
									{
										if ((tagPartType != TagPairer.TagPartType.SplitStartTagFirst && tagPartType != TagPairer.TagPartType.SplitStartTagMiddle) || currentPartType != TagPairer.TagPartType.Ff1FormatGroupText)
										{
											if (tagPartType == TagPairer.TagPartType.Ff1FormatGroupText && currentPartType == TagPairer.TagPartType.SplitStartTagEnd)
											{
												if (tagContents.Count % 2 != 0)
												{
													break;
												}
												IAbstractTagProperties splitEndPartProperties = (IAbstractTagProperties)tagItemPair.first;
												tagContents.Add(splitEndPartProperties.TagContent);
												displayTexts.Add(splitEndPartProperties.DisplayText);
												startTagComplete = true;
												break;
											}
										}
										else
										{
											// Text is accepted only after a markup fragment, which
											// is an odd position.
											if (tagContents.Count % 2 != 1)
											{
												break;
											}
											ITextProperties textProperties = (ITextProperties)tagItemPair.first;
											tagContents.Add(textProperties.Text);
											displayTexts.Add(textProperties.Text);
										}
									}
								}
								tagPartType = currentPartType;
								i++;
								continue;
							}
						}
						if (!startTagComplete)
						{
							this.WriteStackAsNonPaired(tagStack);
						}
						else
						{
							// Joins the pieces into one start tag. For example, ["<a title=\"",
							// "Hello", "\">"] becomes the content <a title="Hello">.
							string combinedContent = "";
							foreach (string current in tagContents)
							{
								combinedContent += current;
							}
							string combinedDisplayText = "";
							foreach (string current in displayTexts)
							{
								combinedDisplayText += current;
							}
							IStartTagProperties startTagProperties = base.PropertiesFactory.CreateStartTagProperties(combinedContent);
							string prefix = "pt";
							startTagProperties.TagId = new TagId(prefix + this._nTagIDCount++);
							startTagProperties.DisplayText = combinedDisplayText;
							// Each odd piece becomes a sub-segment at its offset in the combined
							// content. In the example above, "Hello" starts at 10 with length 5.
							int start = 0;
							int partIndex = 0;
							foreach (string current in tagContents)
							{
								if (partIndex % 2 == 1)
								{
									ISubSegmentProperties subSegmentProperties = base.PropertiesFactory.CreateSubSegmentProperties(start, current.Length);
									startTagProperties.AddSubSegment(subSegmentProperties);
								}
								start += current.Length;
								partIndex++;
							}
							base.Output.InlineStartTag(startTagProperties);
							// Items in the first group after the completed start tag, such as
							// trailing text, are written unpaired after it.
							i++;
							while (i < count)
							{
								TagPairer.TagItemPair trailingItem = tagList[i];
								this.WriteNonPairedItem(trailingItem);
								i++;
							}
							// With the outer pair's groups removed, what remains is the content
							// between the start and end tags.
							tagStack.RemoveAt(0);
							tagStack.RemoveAt(tagStack.Count - 1);
							// Splits the inner groups into runs whose start and end tags balance
							// (depth returns to zero at an end tag) and writes each run
							// recursively. Groups that open nothing stay in the current run.
							while (tagStack.Count > 0)
							{
								int openTagDepth = 0;
								List<List<TagPairer.TagItemPair>> innerStack = new List<List<TagPairer.TagItemPair>>();
								while (tagStack.Count > 0)
								{
									List<TagPairer.TagItemPair> innerList = tagStack[0];
									TagPairer.TagPartType innerFirst = innerList[0].second;
									innerStack.Add(innerList);
									tagStack.RemoveAt(0);
									if (innerFirst == TagPairer.TagPartType.SplitStartTagFirst || innerFirst == TagPairer.TagPartType.CompleteStartTag)
									{
										openTagDepth++;
									}
									else
									{
										if (innerFirst == TagPairer.TagPartType.CompleteEndTag && --openTagDepth == 0)
										{
											break;
										}
									}
								}
								this.PopAndWriteStack(innerStack);
							}
							// The end tag is rebuilt from the first item of the last group. Any
							// items after it in that group are written unpaired.
							TagPairer.TagItemPair endGroupItem = endTagList[0];
							IAbstractBasicTagProperties abstractBasicTagProperties = (IAbstractBasicTagProperties)endGroupItem.first;
							string tagContent = abstractBasicTagProperties.TagContent;
							IEndTagProperties endTagProperties = base.PropertiesFactory.CreateEndTagProperties(tagContent);
							endTagProperties.DisplayText = abstractBasicTagProperties.DisplayText;
							base.Output.InlineEndTag(endTagProperties);
							int endCount = endTagList.Count;
							int j = 1;
							while (j < endCount)
							{
								endGroupItem = endTagList[j];
								this.WriteNonPairedItem(endGroupItem);
								j++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Buffers one item and returns true, or returns false when the caller should forward it
		/// directly. False is returned when conversion is off, or when the item cannot start a
		/// group and nothing is buffered.
		/// </summary>
		private bool BuildFF2Groups(object textTagObj)
		{
			bool result;
			if (!this._bConvertToPairedTags)
			{
				result = false;
			}
			else
			{
				IAbstractBasicTagProperties abstractBasicTagProperties = textTagObj as IAbstractBasicTagProperties;
				ITextProperties textProperties = textTagObj as ITextProperties;
				TagPairer.TagPartType lastTagPartType = this.GetLastTagPartType();
				TagPairer.TagPartType tagPartType;
				if (textProperties != null)
				{
					tagPartType = TagPairer.TagPartType.NormalText;
				}
				else
				{
					if (abstractBasicTagProperties != null)
					{
						tagPartType = this.GuessTagPart(abstractBasicTagProperties);
					}
					else
					{
						throw new ArgumentException("invalid argument to BuildFF2Groups() :- textTagObj");
					}
				}
				// Start-like items (a split first part, a complete start or a complete standalone)
				// always open a new group.
				if ((tagPartType & (TagPairer.TagPartType.SplitStartTagFirst | TagPairer.TagPartType.SplitStandaloneTagFirst)) != TagPairer.TagPartType.Unknown || tagPartType == TagPairer.TagPartType.CompleteStartTag || tagPartType == TagPairer.TagPartType.CompleteStandaloneTag)
				{
					// A new tag arriving while the previous one is still an unfinished split
					// fragment means that fragment can never be completed, so everything buffered
					// is flushed unpaired first.
					if ((lastTagPartType & (TagPairer.TagPartType.SplitStartTagFirst | TagPairer.TagPartType.SplitStartTagMiddle | TagPairer.TagPartType.SplitStandaloneTagFirst | TagPairer.TagPartType.SplitStandaloneTagMiddle)) != TagPairer.TagPartType.Unknown)
					{
						this.WriteStackAsNonPaired(this._TagPartStack);
					}
					TagPairer.TagItemPair item = new TagPairer.TagItemPair(textTagObj, tagPartType);
					List<TagPairer.TagItemPair> newGroup = new List<TagPairer.TagItemPair>();
					newGroup.Add(item);
					this._TagPartStack.Add(newGroup);
					if (tagPartType == TagPairer.TagPartType.CompleteStartTag)
					{
						this._UnclosedStartTagsOnStack++;
					}
					result = true;
				}
				else
				{
					// Non-start items with nothing buffered are not claimed. For example, leading
					// text or a stray end tag passes straight through.
					if (this._TagPartStack.Count > 0)
					{
						List<TagPairer.TagItemPair> lastGroup = this._TagPartStack[this._TagPartStack.Count - 1];
						// An end tag opens its own group only when some start is waiting. Reaching
						// zero open starts triggers writing the balanced stack.
						if (this._UnclosedStartTagsOnStack > 0 && tagPartType == TagPairer.TagPartType.CompleteEndTag)
						{
							TagPairer.TagItemPair endTagItem = new TagPairer.TagItemPair(textTagObj, tagPartType);
							List<TagPairer.TagItemPair> endGroup = new List<TagPairer.TagItemPair>();
							endGroup.Add(endTagItem);
							this._TagPartStack.Add(endGroup);
							if (--this._UnclosedStartTagsOnStack == 0)
							{
								this.PopAndWriteStack(this._TagPartStack);
							}
						}
						else
						{
							if ((lastTagPartType & TagPairer.TagPartType.TagPart) != TagPairer.TagPartType.Unknown)
							{
								// Text directly after an unfinished split fragment lies inside the
								// tag, for instance an attribute value, so it is marked as in-tag
								// text.
								if (((lastTagPartType & (TagPairer.TagPartType.SplitStartTagFirst | TagPairer.TagPartType.SplitStandaloneTagFirst)) != TagPairer.TagPartType.Unknown || (lastTagPartType & (TagPairer.TagPartType.SplitStartTagMiddle | TagPairer.TagPartType.SplitStandaloneTagMiddle)) != TagPairer.TagPartType.Unknown) && tagPartType == TagPairer.TagPartType.NormalText)
								{
									TagPairer.TagItemPair inTagTextItem = new TagPairer.TagItemPair(textTagObj, TagPairer.TagPartType.Ff1FormatGroupText);
									lastGroup.Add(inTagTextItem);
								}
								else if ((lastTagPartType & TagPairer.TagPartType.Ff1FormatGroupText) != TagPairer.TagPartType.Unknown && (tagPartType & (TagPairer.TagPartType.SplitStartTagMiddle | TagPairer.TagPartType.SplitStandaloneTagMiddle)) != TagPairer.TagPartType.Unknown)
								{
									TagPairer.TagItemPair splitMiddleItem = new TagPairer.TagItemPair(textTagObj, tagPartType);
									lastGroup.Add(splitMiddleItem);
								}
								else
								{
									// A closing ">" after in-tag text settles the group as a start
									// tag. Standalone bits are stripped back to the first part,
									// and the group now counts as open.
									if ((lastTagPartType & TagPairer.TagPartType.Ff1FormatGroupText) != TagPairer.TagPartType.Unknown && tagPartType == TagPairer.TagPartType.SplitStartTagEnd)
									{
										TagPairer.TagItemPair tagItemPair = new TagPairer.TagItemPair(textTagObj, tagPartType);
										lastGroup.Add(tagItemPair);
										for (int i = lastGroup.Count - 1; i >= 0; i--)
										{
											TagPairer.TagItemPair groupItem = lastGroup[i];
											// Narrowing in place lets PopAndWriteStack's exact
											// comparisons recognize the resolved kinds.
											groupItem.second &= ~(TagPairer.TagPartType.SplitStandaloneTagFirst | TagPairer.TagPartType.SplitStandaloneTagMiddle | TagPairer.TagPartType.SplitStandaloneTagLast);
											if ((groupItem.second & TagPairer.TagPartType.SplitStartTagFirst) != TagPairer.TagPartType.Unknown)
											{
												break;
											}
										}
										this._UnclosedStartTagsOnStack++;
									}
									else
									{
										// A closing "/>" settles the group as standalone instead.
										// Start bits are stripped, so the first part reads as
										// SplitStandaloneTagFirst and it is never paired.
										if ((lastTagPartType & TagPairer.TagPartType.Ff1FormatGroupText) != TagPairer.TagPartType.Unknown && tagPartType == TagPairer.TagPartType.SplitStandaloneTagLast)
										{
											TagPairer.TagItemPair standaloneLastItem = new TagPairer.TagItemPair(textTagObj, tagPartType);
											lastGroup.Add(standaloneLastItem);
											for (int j = lastGroup.Count - 1; j >= 0; j--)
											{
												TagPairer.TagItemPair groupItem = lastGroup[j];
												groupItem.second &= ~(TagPairer.TagPartType.SplitStartTagFirst | TagPairer.TagPartType.SplitStartTagMiddle | TagPairer.TagPartType.SplitStartTagEnd);
												if ((groupItem.second & TagPairer.TagPartType.SplitStandaloneTagFirst) != TagPairer.TagPartType.Unknown)
												{
													break;
												}
											}
										}
										else
										{
											TagPairer.TagItemPair appendedItem = new TagPairer.TagItemPair(textTagObj, tagPartType);
											lastGroup.Add(appendedItem);
										}
									}
								}
							}
							else
							{
								TagPairer.TagItemPair appendedItem = new TagPairer.TagItemPair(textTagObj, tagPartType);
								lastGroup.Add(appendedItem);
							}
						}
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Flushes buffered content before the structure tag so that output order is preserved.
		/// </summary>
		public override void StructureTag(IStructureTagProperties tagInfo)
		{
			this.WriteStackAsNonPaired(this._TagPartStack);
			base.Output.StructureTag(tagInfo);
		}

		public override void InlineStartTag(IStartTagProperties tagInfo)
		{
			if (!this.BuildFF2Groups(tagInfo))
			{
				base.Output.InlineStartTag(tagInfo);
			}
		}

		public override void InlineEndTag(IEndTagProperties tagInfo)
		{
			if (!this.BuildFF2Groups(tagInfo))
			{
				base.Output.InlineEndTag(tagInfo);
			}
		}

		public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
		{
			if (!this.BuildFF2Groups(tagInfo))
			{
				base.Output.InlinePlaceholderTag(tagInfo);
			}
		}

		public override void Text(ITextProperties textInfo)
		{
			if (!this.BuildFF2Groups(textInfo))
			{
				base.Output.Text(textInfo);
			}
		}

		public override void CustomInfo(ICustomInfoProperties info)
		{
			this.WriteStackAsNonPaired(this._TagPartStack);
			base.Output.CustomInfo(info);
		}

		public override void ChangeContext(IContextProperties contexts)
		{
			this.WriteStackAsNonPaired(this._TagPartStack);
			base.Output.ChangeContext(contexts);
		}

		public void SetFileProperties(IFileProperties properties)
		{
			this._FileConversionProperties = properties.FileConversionProperties;
		}

		public void StartOfInput()
		{
		}

		/// <summary>
		/// Anything still buffered at the end has no matching end tag and is written unpaired.
		/// </summary>
		public void EndOfInput()
		{
			this.WriteStackAsNonPaired(this._TagPartStack);
		}
	}
}
