using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview
{
	/// <summary>
	/// Marks each segment of the content the navigable preview is generated from, so that the
	/// page the preview settings (T) make of it can tell where each segment stands.
	/// </summary>
	internal class XmlPreviewBilingualSegmentAnnotator<T> : XmlPreviewSimpleBilingualSegmentAnnotator where T : Settings.PreviewSettings
	{
		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			// Structure units hold no segments to mark.
			if (paragraphUnit.IsStructure)
			{
				Output.ProcessParagraphUnit(paragraphUnit);
				return;
			}
			base.ProcessParagraphUnit(paragraphUnit);
		}
	}
}
