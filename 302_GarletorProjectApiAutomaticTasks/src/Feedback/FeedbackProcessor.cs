/*
 * Builds a translation quality assessment report from bilingual content pushed through the handler
 * callbacks. The work is done per child file of a merged file, or for the single file itself.
 * SetFileProperties opens a fresh ChildFileFeedback entry at the start of each file section.
 * ProcessParagraphUnit then fills that entry with every segment whose target carries feedback
 * markers, splitting the source text into plain and highlighted pieces from offsets stored in
 * marker metadata. FileComplete scores that entry against the project's TQA settings, adds its
 * counts to the totals and only then advances _fileIndex. That index is the shared cursor into
 * both per-child arrays, so the callbacks must arrive in that order for each section.
 */
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
	/// <summary>
	/// Handler that accumulates feedback, counts and penalties per child file, plus running totals
	/// across all of them.
	/// </summary>
	public class FeedbackProcessor : AbstractBilingualContentHandler
	{
		#region Fields, Constructor & Properties

		private readonly Core.LanguageProcessing.Tokenization.Tokenizer _tokenizer;
		/// <summary>
		/// One entry per child file, parallel to _translatableFiles and addressed through
		/// _fileIndex.
		/// </summary>
		private readonly ChildFileFeedback[] _fileFeedbackCountData;
		private readonly ITranslatableFile _translatableFile;
		/// <summary>
		/// Summed from each child's Total in FileComplete.
		/// </summary>
		private readonly ICountData _totalCountData = new Implementation.Statistics.CountData();

		/// <summary>
		/// The three TQA values are read once in the constructor and never change afterwards.
		/// </summary>
		private readonly string _DocumentCategory;
		private readonly string _EvaluationComment;
		/// <summary>
		/// Stays null when there is no TQA data or no document category, which makes TQAResult
		/// return an empty string.
		/// </summary>
		private readonly bool? _TQAResult;

		/// <summary>
		/// Either the children of a merged file or a one-element array holding the file itself.
		/// </summary>
		private readonly ITranslatableFile[] _translatableFiles;
		/// <summary>
		/// Last properties passed to SetFileProperties; FileComplete reads them to detect the end
		/// of a file section.
		/// </summary>
		private IFileProperties _fileInfo;
		/// <summary>
		/// Cursor into both per-child arrays; it moves forward only at the end of a file section.
		/// </summary>
		private int _fileIndex;
		/// <summary>
		/// Volatile so a Cancel call from another thread is seen by the processing thread.
		/// </summary>
		private volatile bool _cancelRequested;

		/// <summary>
		/// Throws ArgumentException for a merged file whose MergeState is not AfterMerge, because
		/// its child files are not yet final.
		/// </summary>
		public FeedbackProcessor(ITranslatableFile translatableFile, Core.LanguageProcessing.Tokenization.Tokenizer tokenizer)
		{
			_translatableFile = translatableFile;
			_tokenizer = tokenizer;

			var mergedTranslatable = _translatableFile as IMergedTranslatableFile;
			if (mergedTranslatable != null)
			{
				if (mergedTranslatable.MergeState != MergeState.AfterMerge)
				{
					throw new ArgumentException("Cannot calculate statistics for a merged file that has not been merged yet.");
				}
				_translatableFiles = mergedTranslatable.ChildFiles;
			}
			else
			{
				_translatableFiles = new[] { _translatableFile };
			}

			_fileFeedbackCountData = new ChildFileFeedback[_translatableFiles.Length];

			// The direct cast requires the concrete TranslatableFile type; any other
			// ITranslatableFile implementation throws InvalidCastException here.
			TQAData tQAData = ((TranslatableFile)_translatableFile).TQAData;
			if (tQAData != null)
			{
				_DocumentCategory = tQAData.DocumentCategory ?? string.Empty;
				// The result is kept only when a document category exists, so a result without a
				// category is reported as empty.
				if (tQAData.DocumentCategory != null)
					_TQAResult = tQAData.TQAResult;
				_EvaluationComment = tQAData.EvaluationComment ?? string.Empty;
			}
			else
			{
				_DocumentCategory = string.Empty;
				_TQAResult = null;
				_EvaluationComment = string.Empty;
			}
		}

		public ChildFileFeedback[] FileFeedbackCountData => _fileFeedbackCountData;
		public ITranslatableFile TranslatableFile => _translatableFile;
		public ICountData TotalCountData => _totalCountData;
		public string Filename => _translatableFile.FilenameInProject;
		public Guid FileGuid => _translatableFile.Guid;
		public string DocumentCategory => _DocumentCategory;
		public string EvaluationComment => _EvaluationComment;
		/// <summary>
		/// Lower-cases the bool text, so true becomes "true"; a null result becomes an empty
		/// string.
		/// </summary>
		public string TQAResult => _TQAResult.HasValue ? _TQAResult.Value.ToString().ToLower() : string.Empty;
		/// <summary>
		/// Sums over the end of every child file section, so this covers all child files.
		/// </summary>
		public string Penalty => _fileTotalPenaltyPoints + "/" + _fileTotalAllowedPenaltyPoints;
		/// <summary>
		/// Uses the same running sums as Penalty; before any file section completes both are 0, so
		/// this reads true.
		/// </summary>
		public bool Pass => _fileTotalPenaltyPoints <= _fileTotalAllowedPenaltyPoints;
		#endregion

		#region Processing
		/// <summary>
		/// Checks for cancellation first, then fills the current child's entry, which must already
		/// exist through SetFileProperties. Each segment pair is analysed on its target, and only
		/// segments with at least one feedback marker are stored, with their source split around
		/// the marked ranges.
		/// </summary>
		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			CheckCancel();
			if ((_fileFeedbackCountData[_fileIndex].SegmentFeedbacks) == null)
				_fileFeedbackCountData[_fileIndex].SegmentFeedbacks = new List<SegmentFeedbacks>();

			if (string.IsNullOrEmpty(_fileFeedbackCountData[_fileIndex].Filename))
				_fileFeedbackCountData[_fileIndex].Filename = _translatableFiles[_fileIndex].Filename;

			foreach (var segPair in paragraphUnit.SegmentPairs)
			{
				SegmentFeedbacks curSegmentFeedback = new SegmentFeedbacks
				{					
					SegmentId = segPair.Properties.Id.Id,
					SourceContent = new List<SegmentFeedbackGroup>(),
					OriginalTranslation = string.Empty,
					RevisedTranslation = new List<SegmentFeedbackGroup>(),
					Feedbacks = new List<FeedbackMarker>()
				};

				UpdateCurrentSegmentFeedbackOnTarget(segPair.Target, ref curSegmentFeedback);

				if (curSegmentFeedback.Feedbacks.Any())
				{
					(_fileFeedbackCountData[_fileIndex].SegmentFeedbacks)?.Add(curSegmentFeedback);
					GetSourceContentSelectionItems(segPair, curSegmentFeedback);					
				}
				else
				{
					AddToSegmentSourceContent(curSegmentFeedback, segPair.Source.ToString());
				}
			}

			// Overwritten on every paragraph unit with the child's analysis statistics;
			// FileComplete adds the final value to the totals once.
			_fileFeedbackCountData[_fileIndex].Total = _translatableFiles[_fileIndex].AnalysisStatistics.Total;
		}

		/// <summary>
		/// Levels in marker metadata are indexes into sourceItems, and text offsets are character
		/// positions within that item's string. Tag pairs are never emitted as text. Walking the
		/// kept selections in order, it emits plain text before, between and after them, and emits
		/// each selected range as its own group carrying its marker.
		/// </summary>
		private static void GetSourceContentSelectionItems(ISegmentPair segPair, SegmentFeedbacks currentSegmentFeedback)
		{
			var sourceItems = new List<IAbstractMarkupData>();
			segPair.Source.ForEachSubItem((IAbstractMarkupData a) =>
			{
				sourceItems.Add(a);
			});

			var metaDataSelectionList = GetMetaDataSelectionList(sourceItems, currentSegmentFeedback);
			// Only the first selection's metadata is checked here; later ones rely on having
			// passed the key and order checks.
			if (metaDataSelectionList.Count > 0 && metaDataSelectionList[0].MetaData.Count > 0)
			{
				// Emits the whole items that lie before the first selection's start item.
				for (int i = 0; i < metaDataSelectionList[0].MetaData[MetaDataSelection.FromLevel]; i++)
				{
					if (!(sourceItems[i] is ITagPair))
					{
						AddToSegmentSourceContent(currentSegmentFeedback, sourceItems[i].ToString());
					}
				}

				for (int i = 0; i < metaDataSelectionList.Count; i++)
				{
					var metaData = metaDataSelectionList[i];

					// A selection starting on a tag pair is shifted one item forward, both ends
					// together, so it lands on the text after the tag.
					if (sourceItems[metaData.MetaData[MetaDataSelection.FromLevel]] is ITagPair)
					{
						metaData.MetaData[MetaDataSelection.FromLevel]++;
						metaData.MetaData[MetaDataSelection.UpToLevel]++;
					}

					var curItem = sourceItems[metaData.MetaData[MetaDataSelection.FromLevel]].ToString();
					var beforeSelectedText = string.Empty;
					var selectedText = string.Empty;

					if (i > 0)
					{
						var prevMetaData = metaDataSelectionList[i - 1].MetaData;
						var prevItem = sourceItems[prevMetaData[MetaDataSelection.UpToLevel]].ToString();

						// Case where the previous selection ends in an earlier item. For example,
						// previous end (1,3) and current start (3,2) give item 1 from char 3, then
						// all of item 2, then the first 2 chars of item 3.
						if (prevMetaData[MetaDataSelection.UpToLevel] < metaData.MetaData[MetaDataSelection.FromLevel])
						{
							beforeSelectedText = prevItem.Substring(metaDataSelectionList[i - 1].MetaData[MetaDataSelection.UpToTextOffset]);
							for (int j = prevMetaData[MetaDataSelection.UpToLevel] + 1; j < metaData.MetaData[MetaDataSelection.FromLevel]; j++)
							{
								if (!(sourceItems[j] is ITagPair))
									beforeSelectedText += sourceItems[j];
							}
							beforeSelectedText += curItem.Substring(0, metaData.MetaData[MetaDataSelection.FromTextOffset]);
						}
						else
						{
							// Case where both fall in the same item: take from the previous end,
							// clamped to the item length, and keep FromTextOffset minus the
							// previous UpToTextOffset characters. Previous end 4 and current start
							// 9 keep 5 characters.
							beforeSelectedText = prevItem.Substring(metaDataSelectionList[i - 1].MetaData[MetaDataSelection.UpToTextOffset] > prevItem.Length ? prevItem.Length : metaDataSelectionList[i - 1].MetaData[MetaDataSelection.UpToTextOffset]);
							if (beforeSelectedText.Length > 0)
								beforeSelectedText = beforeSelectedText.Substring(0, metaDataSelectionList[i].MetaData[MetaDataSelection.FromTextOffset] - metaDataSelectionList[i - 1].MetaData[MetaDataSelection.UpToTextOffset]);
						}
					}
					else
					{
						// First selection: only the text of its own start item before the start
						// offset.
						beforeSelectedText = curItem.Substring(0, metaData.MetaData[MetaDataSelection.FromTextOffset]);
					}

					if (metaData.MetaData[MetaDataSelection.FromLevel] == metaData.MetaData[MetaDataSelection.UpToLevel])
					{
						// Single-item range: a start offset of 2 and an end offset of 7 select 5
						// characters.
						selectedText = curItem.Substring(metaData.MetaData[MetaDataSelection.FromTextOffset], metaData.MetaData[MetaDataSelection.UpToTextOffset] - metaData.MetaData[MetaDataSelection.FromTextOffset]);
					}
					else
					{
						// Multi-item range: rest of the start item, whole non-tag middle items,
						// then the end item up to its offset, clamped to that item's length.
						selectedText = curItem.Substring(metaData.MetaData[MetaDataSelection.FromTextOffset]);

						for (int j = metaData.MetaData[MetaDataSelection.FromLevel] + 1; j < metaData.MetaData[MetaDataSelection.UpToLevel]; j++)
						{
							if (!(sourceItems[j] is ITagPair))
								selectedText += sourceItems[j];
						}

						if (metaData.MetaData[MetaDataSelection.UpToLevel] < sourceItems.Count)
						{
							curItem = sourceItems[metaData.MetaData[MetaDataSelection.UpToLevel]].ToString();
							selectedText += curItem.Substring(0, (metaData.MetaData[MetaDataSelection.UpToTextOffset] > curItem.Length ? curItem.Length : metaData.MetaData[MetaDataSelection.UpToTextOffset]));
						}
					}

					// Empty pieces are skipped; only the selected piece carries the marker.
					if (beforeSelectedText != string.Empty)
					{
						AddToSegmentSourceContent(currentSegmentFeedback, beforeSelectedText);
					}

					if (selectedText != string.Empty)
					{
						AddToSegmentSourceContent(currentSegmentFeedback, selectedText, metaData);
					}
				}

				// Text after the last selection within its end item, with the offset clamped to
				// the item length.
				var lastItem = sourceItems[metaDataSelectionList[metaDataSelectionList.Count - 1].MetaData[MetaDataSelection.UpToLevel]].ToString();
				var afterSelectedText = lastItem.Substring(metaDataSelectionList[metaDataSelectionList.Count - 1].MetaData[MetaDataSelection.UpToTextOffset] > lastItem.Length ? lastItem.Length : metaDataSelectionList[metaDataSelectionList.Count - 1].MetaData[MetaDataSelection.UpToTextOffset]);

				if (afterSelectedText != string.Empty)
				{
					AddToSegmentSourceContent(currentSegmentFeedback, afterSelectedText);
				}

				// Stops when the last selection ends on the final item, so there is nothing left
				// to append.
				if (metaDataSelectionList[metaDataSelectionList.Count - 1].MetaData[MetaDataSelection.UpToLevel] + 1 >= sourceItems.Count)
					return;

				for (int i = metaDataSelectionList[metaDataSelectionList.Count - 1].MetaData[MetaDataSelection.UpToLevel] + 1; i < sourceItems.Count; i++)
				{
					if (!(sourceItems[i] is ITagPair))
					{
						AddToSegmentSourceContent(currentSegmentFeedback, sourceItems[i].ToString());
					}
				}
			}
			else
			{
				// No usable selection metadata, so the whole source goes in as one unmarked group.
				AddToSegmentSourceContent(currentSegmentFeedback, segPair.Source.ToString());
			}
		}

		/// <summary>
		/// Every call appends exactly one group holding one section; the marker is attached only
		/// when a selection is passed.
		/// </summary>
		private static void AddToSegmentSourceContent(SegmentFeedbacks currentSegmentFeedback, string value, MetaDataSelection metaDataItem = null)
		{
			currentSegmentFeedback.SourceContent.Add(new SegmentFeedbackGroup()
			{
				isSource = true,
				sections = new List<SegmentFeedbackGroupSection>()
				{
					new SegmentFeedbackGroupSection(value, true,(metaDataItem != null)? metaDataItem.FeebackMaker : null)
				}
			});
		}

		/// <summary>
		/// Makes one candidate per feedback marker, in target order, keeping only the four position
		/// keys. Convert.ToInt32 throws FormatException on a non-numeric value. Markers without
		/// metadata get an empty dictionary, which AddMetaDataSelectionToList drops.
		/// </summary>
		private static List<MetaDataSelection> GetMetaDataSelectionList(List<IAbstractMarkupData> items, SegmentFeedbacks currentSegmentFeedback)
		{
			var metaDataSelectionList = new List<MetaDataSelection>();

			currentSegmentFeedback.Feedbacks.ForEach((FeedbackMarker a) =>
			{
				var mdsCurrent = new MetaDataSelection
				{
					MetaData = new Dictionary<string, int>(),
					FeebackMaker = a
				};

				if (mdsCurrent.FeebackMaker.Properties.MetaDataCount > 0)
				{
					mdsCurrent.FeebackMaker.Properties.MetaData.ToList().ForEach(b =>
					{
						if (b.Key == MetaDataSelection.FromLevel || b.Key == MetaDataSelection.FromTextOffset || b.Key == MetaDataSelection.UpToLevel || b.Key == MetaDataSelection.UpToTextOffset)
						{
							mdsCurrent.MetaData.Add(b.Key, Convert.ToInt32(b.Value));
						}
					});

					// Normalisation runs only for markers that have metadata, and it may replace
					// the dictionary when the ends are swapped.
					mdsCurrent.MetaData = NormalizeMetaDataSelection(items, mdsCurrent);
				}

				AddMetaDataSelectionToList(metaDataSelectionList, mdsCurrent);
			});

			return metaDataSelectionList;
		}

		/// <summary>
		/// Drops candidates with an empty key and exact duplicates. A candidate is added only if it
		/// starts at or after the end of every kept selection, so the list stays ordered and
		/// non-overlapping. With a kept end at (2,5), a start at (2,3) is rejected and a start at
		/// (2,5) is accepted.
		/// </summary>
		private static void AddMetaDataSelectionToList(List<MetaDataSelection> metaDataSelectionList, MetaDataSelection mdsCurrent)
		{
			mdsCurrent.Key = GetMetaDataValueKey(mdsCurrent.MetaData);
			if (mdsCurrent.Key == string.Empty || metaDataSelectionList.Exists(b => b.Key == mdsCurrent.Key))
				return;

			bool isAddItem = true;
			foreach (var curItem in metaDataSelectionList)
			{
				if (curItem.MetaData[MetaDataSelection.UpToLevel] > mdsCurrent.MetaData[MetaDataSelection.FromLevel])
				{
					isAddItem = false;
					break;
				}
				if (curItem.MetaData[MetaDataSelection.UpToLevel] == mdsCurrent.MetaData[MetaDataSelection.FromLevel] && curItem.MetaData[MetaDataSelection.UpToTextOffset] > mdsCurrent.MetaData[MetaDataSelection.FromTextOffset])
				{
					isAddItem = false;
					break;
				}
			}
			if (isAddItem)
			{
				metaDataSelectionList.Add(mdsCurrent);
			}
		}


		private static string GetMetaDataValueKey(Dictionary<string, int> metaData)
		{
			if (metaData.Count <= 0)
				return string.Empty;

			return metaData[MetaDataSelection.FromLevel].ToString() + "." +
			metaData[MetaDataSelection.FromTextOffset].ToString() + "." +
			metaData[MetaDataSelection.UpToLevel].ToString() + "." +
			metaData[MetaDataSelection.UpToTextOffset].ToString();
		}

		/// <summary>
		/// Resolves the AtEndSegment flags and reversed ranges. A missing flag reads as false. A
		/// zero offset flagged as at-end is replaced by the length of that item's text, or of the
		/// next item's text when the item is a tag pair.
		/// </summary>
		private static Dictionary<string, int> NormalizeMetaDataSelection(List<IAbstractMarkupData> items, MetaDataSelection metaDataSelection)
		{
			if (metaDataSelection.MetaData.Keys.Count > 0)
			{
				// UpTo flag on a single-item range whose end offset is 0: the end moves to the end
				// of the text, and the swap check below is skipped.
				if (Convert.ToBoolean(metaDataSelection.FeebackMaker.Properties.MetaData.FirstOrDefault(b => b.Key == MetaDataSelection.UpToAtEndSegment).Value)
					&& metaDataSelection.MetaData[MetaDataSelection.FromLevel] == metaDataSelection.MetaData[MetaDataSelection.UpToLevel]
					&& metaDataSelection.MetaData[MetaDataSelection.UpToTextOffset] == 0)
				{
					var lastItem = items[metaDataSelection.MetaData[MetaDataSelection.UpToLevel]];
					if (lastItem is ITagPair)
					{
						lastItem = items[metaDataSelection.MetaData[MetaDataSelection.UpToLevel] + 1];
					}

					if (lastItem is IText)
					{
						metaDataSelection.MetaData[MetaDataSelection.UpToTextOffset] = ((IText)lastItem).Properties.Text.Length;
					}
					return metaDataSelection.MetaData;
				}
				// From flag on a single-item range whose start offset is 0. Example: with item
				// text of length 8 and an end at (1,3), the start becomes (1,8). The swap below
				// then turns this into (1,3) to (1,8).
				if (Convert.ToBoolean(metaDataSelection.FeebackMaker.Properties.MetaData.FirstOrDefault(b => b.Key == MetaDataSelection.FromAtEndSegment).Value) && metaDataSelection.MetaData[MetaDataSelection.FromLevel] == metaDataSelection.MetaData[MetaDataSelection.UpToLevel] && metaDataSelection.MetaData[MetaDataSelection.FromTextOffset] == 0)
				{
					var firstItem = items[metaDataSelection.MetaData[MetaDataSelection.FromLevel]];
					if (firstItem is ITagPair)
					{
						firstItem = items[metaDataSelection.MetaData[MetaDataSelection.FromLevel] + 1];
					}

					if (firstItem is IText)
					{
						metaDataSelection.MetaData[MetaDataSelection.FromTextOffset] = ((IText)firstItem).Properties.Text.Length;
					}
				}

				// A range whose start lies after its end has its ends exchanged, so (2,6) to (2,1)
				// becomes (2,1) to (2,6).
				if (metaDataSelection.MetaData[MetaDataSelection.FromLevel] > metaDataSelection.MetaData[MetaDataSelection.UpToLevel] || (metaDataSelection.MetaData[MetaDataSelection.FromLevel] == metaDataSelection.MetaData[MetaDataSelection.UpToLevel] && metaDataSelection.MetaData[MetaDataSelection.FromTextOffset] > metaDataSelection.MetaData[MetaDataSelection.UpToTextOffset]))
				{
					metaDataSelection.MetaData = new Dictionary<string, int>() { { MetaDataSelection.FromLevel, metaDataSelection.MetaData[MetaDataSelection.UpToLevel] }, { MetaDataSelection.FromTextOffset, metaDataSelection.MetaData[MetaDataSelection.UpToTextOffset] }, { MetaDataSelection.UpToLevel, metaDataSelection.MetaData[MetaDataSelection.FromLevel] }, { MetaDataSelection.UpToTextOffset, metaDataSelection.MetaData[MetaDataSelection.FromTextOffset] } };

					// After a swap, a zero end offset from a From-at-end start is widened to the
					// full text length in the same way.
					if (Convert.ToBoolean(metaDataSelection.FeebackMaker.Properties.MetaData.FirstOrDefault(b => b.Key == MetaDataSelection.FromAtEndSegment).Value) && metaDataSelection.MetaData[MetaDataSelection.UpToTextOffset] == 0)
					{
						var lastItem = items[metaDataSelection.MetaData[MetaDataSelection.UpToLevel]];
						if (lastItem is ITagPair)
						{
							lastItem = items[metaDataSelection.MetaData[MetaDataSelection.UpToLevel] + 1];
						}

						if (lastItem is IText)
						{
							metaDataSelection.MetaData[MetaDataSelection.UpToTextOffset] = ((IText)lastItem).Properties.Text.Length;
						}
					}
				}
			}
			return metaDataSelection.MetaData;
		}

		/// <summary>
		/// Holds one marker's normalised range. The constants are the metadata keys read from the
		/// marker, and Key is the dotted form used to detect duplicates.
		/// </summary>
		private class MetaDataSelection
		{
			public const string FromLevel = "From.Level";
			public const string FromTextOffset = "From.TextOffset";
			public const string FromAtEndSegment = "From.AtEndSegment";
			public const string UpToLevel = "UpTo.Level";
			public const string UpToTextOffset = "UpTo.TextOffset";
			public const string UpToAtEndSegment = "UpTo.AtEndSegment";

			public string Key { get; set; }
			public Dictionary<string, int> MetaData { get; set; }
			public FeedbackMarker FeebackMaker { get; set; }
		}

		private static void UpdateCurrentSegmentFeedbackOnSource(IEnumerable<IAbstractMarkupData> source, ref SegmentFeedbacks currentSegmentFeedback)
		{
			var sourceArray = source as IAbstractMarkupData[] ?? source.ToArray();
			foreach (var curItem in sourceArray)
			{
				var feedbackMarker = curItem as FeedbackMarker;
				if (feedbackMarker != null)
				{
					string tokenDateTimeReference = feedbackMarker.Properties.Date.HasValue ? feedbackMarker.Properties.Date.Value.Ticks.ToString() : string.Empty;
					currentSegmentFeedback.SourceContent.Add(new SegmentFeedbackGroup()
					{
						isSource = true,
						token = tokenDateTimeReference,
						sections = new List<SegmentFeedbackGroupSection>()
						{
							new SegmentFeedbackGroupSection(curItem.ToString(), true, feedbackMarker)
						}
					});
				}
				else if (curItem is IAbstractMarkupDataContainer)
				{
					var itemContainer = curItem as IAbstractMarkupDataContainer;
					UpdateCurrentSegmentFeedbackOnSource(itemContainer, ref currentSegmentFeedback);
				}
				else
				{
					currentSegmentFeedback.SourceContent.Add(new SegmentFeedbackGroup()
					{
						isSource = true,
						sections = new List<SegmentFeedbackGroupSection>()
						{
							new SegmentFeedbackGroupSection(curItem.ToString(), true, null)
						}
					});
				}
			}
		}

		/// <summary>
		/// Recursively walks the target. It builds the revised translation as groups, collects
		/// every feedback marker, and rebuilds the original translation from deleted and unmarked
		/// text.
		/// </summary>
		private static void UpdateCurrentSegmentFeedbackOnTarget(IEnumerable<IAbstractMarkupData> target, ref SegmentFeedbacks currentSegmentFeedback)
		{
			var targetArray = target as IAbstractMarkupData[] ?? target.ToArray();
			foreach (var curItem in targetArray)
			{
				var feedbackMarker = curItem as FeedbackMarker;
				if (feedbackMarker != null)
				{
					var tokenDateTimeReference = feedbackMarker.Properties.Date.HasValue ? feedbackMarker.Properties.Date.Value.Ticks.ToString() : string.Empty;

					// Markers are grouped by their date ticks, and an undated marker gets an empty
					// token. A marker joins an existing group only if that group is the last one
					// and its last section holds a marker. So two adjacent markers with the same
					// timestamp share a group, while plain text between them splits them.
					var tokenSection = currentSegmentFeedback.RevisedTranslation.FindLast(a => a.token == tokenDateTimeReference);
					if (tokenSection != null)
					{
						var indexInRevisedTranslation = currentSegmentFeedback.RevisedTranslation.FindLastIndex(a => a.token == tokenDateTimeReference);
						var lastSectionIfOnRevisedTranslation = currentSegmentFeedback.RevisedTranslation.Last();
						var lastSectionOfCurrentTranslation = lastSectionIfOnRevisedTranslation.sections.Last();
						if (indexInRevisedTranslation != currentSegmentFeedback.RevisedTranslation.Count - 1 || lastSectionOfCurrentTranslation.feedbackMaker == null)
							tokenSection = null;
					}

					if (tokenSection == null)
					{
						currentSegmentFeedback.RevisedTranslation.Add(new SegmentFeedbackGroup()
						{
							token = tokenDateTimeReference,
							sections = new List<SegmentFeedbackGroupSection>()
							{
								new SegmentFeedbackGroupSection(curItem.ToString(), feedbackMarker)
							}
						});
					}
					else
					{
						tokenSection.sections.Add(new SegmentFeedbackGroupSection(curItem.ToString(), feedbackMarker));
					}					
					// Every marker is collected whatever its grouping; a non-empty list is what
					// makes ProcessParagraphUnit keep the segment.
					currentSegmentFeedback.Feedbacks.Add(feedbackMarker);

					// Deleted and feedback-deleted text belonged to the original translation, so
					// it is appended there; the other listed types are not. Any unlisted revision
					// type throws ArgumentOutOfRangeException.
					switch (feedbackMarker.Properties.RevisionType)
					{
						case RevisionType.Unchanged:
							break;
						case RevisionType.Insert:
							break;
						case RevisionType.FeedbackComment:
							break;
						case RevisionType.FeedbackAdded:
							break;
						case RevisionType.FeedbackDeleted:
						currentSegmentFeedback.OriginalTranslation += curItem;
							break;						
						case RevisionType.Delete:
						currentSegmentFeedback.OriginalTranslation += curItem;
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
				}
				else if (curItem is IAbstractMarkupDataContainer)
				{
					var itemContainer = curItem as IAbstractMarkupDataContainer;
					// Containers contribute only through their children.
					UpdateCurrentSegmentFeedbackOnTarget(itemContainer, ref currentSegmentFeedback);
				}
				else
				{
					currentSegmentFeedback.RevisedTranslation.Add(new SegmentFeedbackGroup() { 
						sections = new List<SegmentFeedbackGroupSection>()
						{
							new SegmentFeedbackGroupSection(curItem.ToString(), null)
						}
					});
					
					// Unmarked text is part of both the revised and the original translation.
					currentSegmentFeedback.OriginalTranslation += curItem;
				}
			}

			// When nothing reached the original translation and the target has exactly one item,
			// the string form of the whole target is used instead.
			if (string.IsNullOrEmpty(currentSegmentFeedback.OriginalTranslation) && targetArray.Count() == 1)
				currentSegmentFeedback.OriginalTranslation += target;
		}

		/// <summary>
		/// The penalty, counts and the child index move on only at the end of a file section, so
		/// each child is added to the totals once, and the current child's Total must be added
		/// before the index advances.
		/// </summary>
		public override void FileComplete()
		{
			// Relies on SetFileProperties having stored _fileInfo for this section.
			if (!_fileInfo.IsEndOfFileSection())
			{
				return;
			}
			CalculateFilePenalty();
			_totalCountData.Increment(_fileFeedbackCountData[_fileIndex].Total);
			++_fileIndex;
		}

		/// <summary>
		/// Running sums across every completed child file, read by Penalty and Pass.
		/// </summary>
		private int _fileTotalPenaltyPoints = 0;
		private int _fileTotalAllowedPenaltyPoints = 0;

		/// <summary>
		/// Stores a per-child "points/allowed" string; for example 12 points against 10 allowed
		/// gives "12/10" and Pass false.
		/// </summary>
		private void CalculateFilePenalty()
		{
			int penaltyPoints = CalculatePenaltyPointsInDocument();
			int penaltyPointsAllowed = CalculatePenaltyPointsAllowed();
			_fileFeedbackCountData[_fileIndex].Penalty = penaltyPoints.ToString() + "/" + penaltyPointsAllowed.ToString();
			_fileFeedbackCountData[_fileIndex].Pass = penaltyPoints <= penaltyPointsAllowed;

			_fileTotalPenaltyPoints += penaltyPoints;
			_fileTotalAllowedPenaltyPoints += penaltyPointsAllowed;
		}

		/// <summary>
		/// Scores each revised-translation group of the current child by matching its first
		/// marker's category and severity, compared as strings, to a configured score. Groups with
		/// no match add nothing.
		/// </summary>
		private int CalculatePenaltyPointsInDocument()
		{
			// The settings are loaded again on each call before being read.
			var tqaProjectSettings = _translatableFile.Project.Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();
			LoadTqaProjectSettings(tqaProjectSettings, _translatableFile);

			int penaltyScore = 0;
			foreach (var feedback in _fileFeedbackCountData[_fileIndex].SegmentFeedbacks)
			{
				foreach (var group in feedback.RevisedTranslation)
				{
					// Only the first section is scored, so a group of several markers counts once.
					// A group with no sections is skipped.
					if (group.sections.FirstOrDefault()?.feedbackMaker != null)
					{
						var feedbackProperties = group.sections.FirstOrDefault().feedbackMaker.Properties as FeedbackProperties;

						if (tqaProjectSettings.Scores != null && feedbackProperties != null)
						{
							var isFoundScore = tqaProjectSettings.Scores.Find(sc => sc.CategoryId.ToString() == feedbackProperties.FeedbackCategory && sc.SeverityId.ToString() == feedbackProperties.FeedbackSeverity);
							if (isFoundScore != null)
							{								
								penaltyScore += isFoundScore.ScoreValue;
							}
						}
					}
				}
			}

			return penaltyScore;
		}

		private static void LoadTqaProjectSettings(TranslationQualityAssessmentSettings projectSettings, IProjectFile translatableFile)
		{
			projectSettings.LoadFeedbackCategories(translatableFile.Project.Settings);
			projectSettings.LoadFeedbackSeverities(translatableFile.Project.Settings);
			projectSettings.LoadFeedbackScores(translatableFile.Project.Settings);
		}

		/// <summary>
		/// Allowed points are (count / FailCriteriaLength) * FailCriteriaScore. Words are counted
		/// when the unit is "words" in any letter case; any other unit, or none, counts characters.
		/// For example, 10 points per 1000 words over 2500 words allows 25. A length of 0 allows 0.
		/// </summary>
		private int CalculatePenaltyPointsAllowed()
		{
			var tqaProjectSettings = _translatableFile.Project.Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();
			LoadTqaProjectSettings(tqaProjectSettings, _translatableFile);

			double penaltyPointsAllowed = 0;
			var scoreValue = (int)tqaProjectSettings.FailCriteriaScore;
			var scoreLength = (int)tqaProjectSettings.FailCriteriaLength;
			if (scoreLength != 0)
			{
				if (tqaProjectSettings.FailCriteriaUnit?.Value?.ToLowerInvariant() == "words")
				{
					var totalWords = Convert.ToDouble(_fileFeedbackCountData[_fileIndex].Total.Words);
					penaltyPointsAllowed = (totalWords / scoreLength) * scoreValue;
				}
				else
				{
					var totalCharacters = Convert.ToDouble(_fileFeedbackCountData[_fileIndex].Total.Characters);
					penaltyPointsAllowed = (totalCharacters / scoreLength) * scoreValue;
				}
			}

			// Math.Round rounds halves to even by default, so 12.5 becomes 12.
			return Convert.ToInt32(Math.Round(penaltyPointsAllowed, 0));
		}

		/// <summary>
		/// At the start of a file section, the entry at the current index is replaced with a fresh
		/// one. When there are more file sections than child files, the index overflow surfaces as
		/// the resource error message.
		/// </summary>
		public override void SetFileProperties(IFileProperties fileInfo)
		{
			_fileInfo = fileInfo;
			if (!_fileInfo.IsStartOfFileSection())
			{
				return;
			}
			try
			{
				_fileFeedbackCountData[_fileIndex] = new ChildFileFeedback();
			}
			catch (Exception)
			{
				throw new Exception(StringResources.TQAReport_IndexOutOfBoundError);
			}
		}
		#endregion
		
		#region Cancel

		/// <summary>
		/// Only sets the flag; processing stops when the next paragraph unit arrives and
		/// CheckCancel throws CancelException.
		/// </summary>
		public void Cancel()
		{
			_cancelRequested = true;
		}

		private void CheckCancel()
		{
			if (_cancelRequested)
			{
				throw new CancelException();
			}
		}
		#endregion
	}
}
