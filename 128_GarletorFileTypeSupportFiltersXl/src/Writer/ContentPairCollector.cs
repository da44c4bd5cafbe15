using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Writer
{
	/// <summary>
	/// Cuts a paragraph unit into the pieces its unit is written from, in the order of the source:
	/// each source segment with the target segment of the same id, and each run of content between
	/// source segments with the run at the same place among the target's segments.
	/// </summary>
	internal class ContentPairCollector : IContentPairCollector
	{
		public IList<ContentPair> Collect(IParagraphUnit paragraphUnit)
		{
			var targetRuns = Runs(paragraphUnit.Target);
			var targetSegments = paragraphUnit.Target.OfType<ISegment>().ToList();
			var contentPairs = new List<ContentPair>();
			var run = new List<IAbstractMarkupData>();
			var runIndex = 0;

			foreach (var markupData in paragraphUnit.Source)
			{
				if (markupData is ISegment sourceSegment)
				{
					AddRun(contentPairs, run, targetRuns, runIndex++);
					run = new List<IAbstractMarkupData>();
					var targetSegment = targetSegments.FirstOrDefault(segment => segment.Properties.Id.Id == sourceSegment.Properties.Id.Id);
					contentPairs.Add(new SegmentContentPair(sourceSegment, targetSegment));
				}
				else
				{
					run.Add(markupData);
				}
			}

			AddRun(contentPairs, run, targetRuns, runIndex);
			return contentPairs;
		}

		private static void AddRun(List<ContentPair> contentPairs, List<IAbstractMarkupData> sourceRun, List<List<IAbstractMarkupData>> targetRuns, int runIndex)
		{
			var targetRun = runIndex < targetRuns.Count ? targetRuns[runIndex] : new List<IAbstractMarkupData>();
			if (sourceRun.Count > 0 || targetRun.Count > 0)
			{
				contentPairs.Add(new OutOfSegmentContentPair(sourceRun, targetRun));
			}
		}

		/// <summary>
		/// The runs of content before each segment of the paragraph and after the last.
		/// </summary>
		private static List<List<IAbstractMarkupData>> Runs(IParagraph paragraph)
		{
			var runs = new List<List<IAbstractMarkupData>> { new List<IAbstractMarkupData>() };
			foreach (var markupData in paragraph)
			{
				if (markupData is ISegment)
				{
					runs.Add(new List<IAbstractMarkupData>());
				}
				else
				{
					runs[runs.Count - 1].Add(markupData);
				}
			}

			return runs;
		}
	}
}
