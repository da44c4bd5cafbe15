/*
 * Holds the state one preview builds up across paragraph units: the HTML body buffer and a map
 * from segment id to paragraph unit id. The map is filled by reading back the markers that
 * BcmAnnotator put at the start of each segment.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Preview.ContentProcessors
{
	internal class ParagraphProcessorBase
	{
		internal readonly Dictionary<string, string> NavigationDictionary;
		private readonly AnnotationTranscoder _annotationTranscoder;
		private readonly string _garletorSlashEncoded;
		private readonly string _slashGarletorEncoded;
		internal readonly StringBuilder HtmlContent;

		public ParagraphProcessorBase()
		{
			_annotationTranscoder = new AnnotationTranscoder();
			NavigationDictionary = new Dictionary<string, string>();
			HtmlContent = new StringBuilder();
			// Only the lengths of these two encoded strings are used, to slice the id out of a
			// marker.
			_garletorSlashEncoded = _annotationTranscoder.Encode(@"GARLETOR/");
			_slashGarletorEncoded = _annotationTranscoder.Encode(@"/GARLETOR");
		}

		protected void HandleSegments(IParagraphUnit paragraphUnit)
		{
			foreach (IAbstractMarkupData item in paragraphUnit.Source.AllSubItems.Concat(paragraphUnit.Target.AllSubItems))
			{
				var segment = item as ISegment;
				if (segment == null)
				{
					continue;
				}
				IAbstractMarkupData firstTag = segment.FirstOrDefault();
				if (firstTag == null)
				{
					continue;
				}
				
				var text = firstTag as IText;
				if (text == null)
				{
					continue;
				}
				text.RemoveFromParent();
				string tagContent = text.Properties.Text;
				// The id lies between the encoded prefix and suffix. For a 30-character marker
				// with a 9-character encoded prefix and suffix, Substring(9, 30 - 18) takes the
				// middle 12 characters, which are then decoded.
				string segmentId = _annotationTranscoder.Decode(tagContent.Substring(_garletorSlashEncoded.Length,
					tagContent.Length - (_slashGarletorEncoded.Length + _garletorSlashEncoded.Length)));

				// Source segments are visited before target ones, so when an id appears in both,
				// the first entry is kept and the repeat is skipped rather than throwing.
				if (!NavigationDictionary.ContainsKey(segmentId))
				{
					NavigationDictionary.Add(segmentId, paragraphUnit.Properties.ParagraphUnitId.Id);
				}
			}
		}

		protected void AddContent(string table)
		{
			HtmlContent.AppendLine("<br/>");
			HtmlContent.AppendLine(table);
		}
	}
}
