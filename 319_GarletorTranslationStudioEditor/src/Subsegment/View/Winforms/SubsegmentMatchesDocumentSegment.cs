using System.Windows.Forms;
using Garletor.TranslationStudio.Editor.Subsegment.Utils;
using Garletor.TranslationStudio.Editor.Subsegment.ViewModel;

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Winforms
{
	/// <summary>
	/// The top of the subsegment matches window: the active document's segment, with the parts the matches cover
	/// highlighted (the WPF control, hosted).
	/// </summary>
	public class SubsegmentMatchesDocumentSegment : UserControl
	{
		private readonly System.Windows.Forms.Integration.ElementHost _host;
		private readonly Wpf.SubsegmentMatchesDocumentSegment _content;

		public SubsegmentMatchesDocumentSegment()
		{
			_content = new Wpf.SubsegmentMatchesDocumentSegment();
			_host = new System.Windows.Forms.Integration.ElementHost
			{
				Dock = DockStyle.Fill,
				Name = "subsegmentMatchesDocumentSegmentHost",
				Child = _content
			};
			Controls.Add(_host);
			Name = "SubsegmentMatchesDocumentSegment";
		}

		/// <summary>
		/// Shows the document segment of the match (highlighted as the match sees it); null clears it.
		/// </summary>
		public void AddResults(SubSegmentMatchViewModel viewModel)
		{
			SubsegmentMatchesUtil.SetSpan(_content.SourceDocumentSegmentSpanRichTextBox, viewModel?.SourceDocumentSegmentSpan);
		}
	}
}
