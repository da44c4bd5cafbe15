/*
 * Builds an XML word-count report for a translation task, with one translationCount element per
 * file and one batchTotal element for the whole batch. Per-file counts come either from a
 * Document's word-count results or from two parallel int arrays indexed by itdCategories. Either
 * way they are written through AddResultElement and attached with AddFileStatistics under the
 * DOM's root element. The two total methods create batchTotal and its translationCount child on
 * their first call. Once batchTotal exists, they switch to AddToResultElement through a delegate,
 * so later calls write into that same element instead of creating another. _xmlDom, _taskElement
 * and the result helpers come from AbstractTaskReport.
 */
using System.Xml;
using Garletor.ProjectApi;
using Drarovex.Interop.TMFileServices;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.AutomaticTasks.TranslationCount
{
	/**
	 * The report on which this AbstractTaskReport extension is based, has the 
	 * master language in context. Hence the need for the SourceLanguage argument
	 * in the constructor.
	 */
	public class TranslationCountTaskReport : AbstractTaskReport
	{		
		/// <summary>
		/// These are the XML tag names written into the report. Every result-writing method below
		/// emits the same nine result tags in the same order, from xTranslated to total.
		/// </summary>
		private const string ELEMENT_NAME_TRANSLATIONCOUNT = "translationCount";
		private const string ELEMENT_NAME_XTRANSLATED      = "xTranslated";
		private const string ELEMENT_NAME_UNTRANSLATED     = "unTranslated";
		private const string ELEMENT_NAME_MATCH_100        = "match100";
		private const string ELEMENT_NAME_MATCH_95_99      = "match95-99";
		private const string ELEMENT_NAME_MATCH_85_94      = "match85-94";
		private const string ELEMENT_NAME_MATCH_75_84      = "match75-84";
		private const string ELEMENT_NAME_MATCH_50_74      = "match50-74";
		private const string ELEMENT_NAME_NOMATCH          = "noMatch";
		private const string ELEMENT_NAME_TOTAL            = "total";
		private const string ELEMENT_NAME_BATCHTOTAL       = "batchTotal";

		/// <summary>
		/// This equals the eight members of itdCategories. Arrays of at least this length cover
		/// every index the ITD methods read, up to 7 for total.
		/// </summary>
		public const int MAXIMUM_ITD_CATEGORIES = 8;
		/// <summary>
		/// Passes the report name "translationcount", the task id and the source language to the
		/// base report.
		/// </summary>
		public TranslationCountTaskReport (TaskId taskId, Language sourceLanguage)
			: base ("translationcount", taskId, sourceLanguage)
		{
		}

		/// <summary>
		/// Reads nine word-count categories from doc, from confirmed segments through the fuzzy
		/// bands to the overall total. Each result is cast to ITaskCategoryResult, so a returned
		/// object that does not implement it raises InvalidCastException. The translationCount
		/// element is built detached and only handed to AddFileStatistics at the end.
		/// </summary>
		public void AddFileResult (Document doc, string projectFilename)
		{
			XmlElement xmlTranslationCountElement = _xmlDom.CreateElement(ELEMENT_NAME_TRANSLATIONCOUNT);
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_XTRANSLATED, (ITaskCategoryResult)doc.WordCountResults(tmfsWordCountCategory.tmfsWordCountCategorySegmentsConfirmed));
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_UNTRANSLATED, (ITaskCategoryResult)doc.WordCountResults(tmfsWordCountCategory.tmfsWordCountCategorySegmentsUnconfirmed));
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_100, (ITaskCategoryResult)doc.WordCountResults(tmfsWordCountCategory.tmfsWordCountCategorySegmentsPerfectMatch));
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_95_99, (ITaskCategoryResult)doc.WordCountResults(tmfsWordCountCategory.tmfsWordCountCategorySegmentsFuzzyMatch_95_99));
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_85_94, (ITaskCategoryResult)doc.WordCountResults(tmfsWordCountCategory.tmfsWordCountCategorySegmentsFuzzyMatch_85_94));
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_75_84, (ITaskCategoryResult)doc.WordCountResults(tmfsWordCountCategory.tmfsWordCountCategorySegmentsFuzzyMatch_75_84));
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_50_74, (ITaskCategoryResult)doc.WordCountResults(tmfsWordCountCategory.tmfsWordCountCategorySegmentsFuzzyMatch_50_74));
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_NOMATCH, (ITaskCategoryResult)doc.WordCountResults(tmfsWordCountCategory.tmfsWordCountCategorySegmentsNoMatch));
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_TOTAL, (ITaskCategoryResult)doc.WordCountResults(tmfsWordCountCategory.tmfsWordCountCategorySegmentsTotal));
			// Files the finished counts under the document's root element, labelled with
			// projectFilename.
			AddFileStatistics(
					_xmlDom.DocumentElement, 
					projectFilename, 
					xmlTranslationCountElement);
		}

		/// <summary>
		/// Member values 0 to 7 serve as indices into both ITD arrays, so reordering members
		/// changes which count lands in which XML element. There is no member for confirmed
		/// segments.
		/// </summary>
		public enum itdCategories {
			untranslated,
			matches_100,
			matches_95_99,
			matches_85_94,
			matches_75_84,
			matches_50_74,
			noMatches,
			total
		};
		/// <summary>
		/// Both arrays are read at the same index for each category and need at least eight
		/// entries; a shorter array throws IndexOutOfRangeException. For example, with
		/// itdSegments[1] = 3 and itdWords[1] = 40, match100 receives 3 and then 40, followed by
		/// two zeros.
		/// </summary>
		public void AddItdFileResult (int[] itdWords, int[] itdSegments, string projectFilename)
		{
			XmlElement xmlTranslationCountElement = _xmlDom.CreateElement(ELEMENT_NAME_TRANSLATIONCOUNT);

			// ITD input carries no confirmed count, so xTranslated is written with all four values
			// at zero to keep the same element set as AddFileResult.
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_XTRANSLATED, 0, 0, 0, 0);
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_UNTRANSLATED, itdSegments[(int) itdCategories.untranslated], itdWords[(int) itdCategories.untranslated], 0, 0);
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_100, itdSegments[(int) itdCategories.matches_100], itdWords[(int) itdCategories.matches_100], 0, 0);
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_95_99, itdSegments[(int) itdCategories.matches_95_99], itdWords[(int) itdCategories.matches_95_99], 0, 0);
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_85_94, itdSegments[(int) itdCategories.matches_85_94], itdWords[(int) itdCategories.matches_85_94 ], 0, 0);
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_75_84, itdSegments[(int) itdCategories.matches_75_84], itdWords[(int) itdCategories.matches_75_84], 0, 0);
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_50_74, itdSegments[(int) itdCategories.matches_50_74], itdWords[(int) itdCategories.matches_50_74], 0, 0);
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_NOMATCH, itdSegments[(int) itdCategories.noMatches], itdWords[(int) itdCategories.noMatches], 0, 0);
			AddResultElement(xmlTranslationCountElement, ELEMENT_NAME_TOTAL, itdSegments[(int) itdCategories.total], itdWords[(int) itdCategories.total], 0, 0);
			AddFileStatistics( 
					_xmlDom.DocumentElement, 
					projectFilename, 
					xmlTranslationCountElement);
		}

		/// <summary>
		/// Adds batch-level counts from a WordCountTask using the same nine categories as
		/// AddFileResult. The first call builds the batchTotal subtree; later calls reuse it.
		/// </summary>
		public void AddTotalResult (WordCountTask wt)
		{
			// The helper is chosen once through a delegate, so the nine writes below stay
			// identical in both branches.
			ResultElementFn addResultElement;
			// A plain name in SelectSingleNode matches a direct child element of _taskElement
			// called batchTotal, and yields null when there is none.
			XmlElement batchtotalElement = (XmlElement) _taskElement.SelectSingleNode(ELEMENT_NAME_BATCHTOTAL);
			XmlElement xmlTranslationCountElement;

			if (batchtotalElement == null) {
				// First call: create batchTotal, append it to the root element, and give it an
				// empty translationCount child to hold the counts.
				batchtotalElement = _xmlDom.CreateElement(ELEMENT_NAME_BATCHTOTAL);
				_xmlDom.DocumentElement.AppendChild (batchtotalElement);

				xmlTranslationCountElement = _xmlDom.CreateElement(ELEMENT_NAME_TRANSLATIONCOUNT);
				batchtotalElement.AppendChild(xmlTranslationCountElement);

				// A fresh element has no result children yet, so AddResultElement creates them.
				addResultElement = AddResultElement;
			} else {
				// Later calls look up the translationCount child created on the first call.
				xmlTranslationCountElement = (XmlElement) batchtotalElement.SelectSingleNode(ELEMENT_NAME_TRANSLATIONCOUNT);
				// AddToResultElement is used for the element that already exists, so the batch
				// totals are never duplicated as a second set of children.
				addResultElement = AddToResultElement;
			}

			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_XTRANSLATED, (ITaskCategoryResult)wt.get_Results (tmfsWordCountCategory.tmfsWordCountCategorySegmentsConfirmed));
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_UNTRANSLATED, (ITaskCategoryResult)wt.get_Results (tmfsWordCountCategory.tmfsWordCountCategorySegmentsUnconfirmed));
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_100, (ITaskCategoryResult)wt.get_Results (tmfsWordCountCategory.tmfsWordCountCategorySegmentsPerfectMatch));
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_95_99, (ITaskCategoryResult)wt.get_Results (tmfsWordCountCategory.tmfsWordCountCategorySegmentsFuzzyMatch_95_99));
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_85_94, (ITaskCategoryResult)wt.get_Results (tmfsWordCountCategory.tmfsWordCountCategorySegmentsFuzzyMatch_85_94));
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_75_84, (ITaskCategoryResult)wt.get_Results (tmfsWordCountCategory.tmfsWordCountCategorySegmentsFuzzyMatch_75_84));
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_50_74, (ITaskCategoryResult)wt.get_Results (tmfsWordCountCategory.tmfsWordCountCategorySegmentsFuzzyMatch_50_74));
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_NOMATCH, (ITaskCategoryResult)wt.get_Results (tmfsWordCountCategory.tmfsWordCountCategorySegmentsNoMatch));
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_TOTAL, (ITaskCategoryResult)wt.get_Results (tmfsWordCountCategory.tmfsWordCountCategorySegmentsTotal));
		}

		/// <summary>
		/// Mirrors AddTotalResult for ITD arrays, using the ResultElementFn2 delegate that takes
		/// numeric values instead of an ITaskCategoryResult. The same eight-entry array requirement
		/// applies.
		/// </summary>
		public void AddItdTotalResult (int[] itdWords, int[] itdSegments) {
			ResultElementFn2 addResultElement;
			XmlElement batchtotalElement = (XmlElement) _taskElement.SelectSingleNode(ELEMENT_NAME_BATCHTOTAL);
			XmlElement xmlTranslationCountElement;

			if (batchtotalElement == null) {
				batchtotalElement = _xmlDom.CreateElement(ELEMENT_NAME_BATCHTOTAL);
				_xmlDom.DocumentElement.AppendChild (batchtotalElement);

				xmlTranslationCountElement = _xmlDom.CreateElement(ELEMENT_NAME_TRANSLATIONCOUNT);
				batchtotalElement.AppendChild(xmlTranslationCountElement);

				addResultElement = AddResultElement;
			} else {
				xmlTranslationCountElement = (XmlElement) batchtotalElement.SelectSingleNode(ELEMENT_NAME_TRANSLATIONCOUNT);
				addResultElement = AddToResultElement;
			}

			
			// As in AddItdFileResult, xTranslated gets zeros. On later calls these zeros also go
			// through AddToResultElement, like every other category.
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_XTRANSLATED, 0, 0, 0, 0);
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_UNTRANSLATED,  itdSegments[(int) itdCategories.untranslated], itdWords[(int) itdCategories.untranslated], 0, 0);
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_100,  itdSegments[(int) itdCategories.matches_100], itdWords[(int) itdCategories.matches_100], 0, 0);
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_95_99,  itdSegments[(int) itdCategories.matches_95_99], itdWords[(int) itdCategories.matches_95_99], 0, 0);
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_85_94,  itdSegments[(int) itdCategories.matches_85_94], itdWords[(int) itdCategories.matches_85_94 ], 0, 0);
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_75_84,  itdSegments[(int) itdCategories.matches_75_84], itdWords[(int) itdCategories.matches_75_84], 0, 0);
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_MATCH_50_74,  itdSegments[(int) itdCategories.matches_50_74], itdWords[(int) itdCategories.matches_50_74], 0, 0);
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_NOMATCH, itdSegments[(int) itdCategories.noMatches], itdWords[(int) itdCategories.noMatches], 0, 0);
			addResultElement(xmlTranslationCountElement, ELEMENT_NAME_TOTAL, itdSegments[(int) itdCategories.total], itdWords[(int) itdCategories.total], 0, 0);
		}
	}

}
