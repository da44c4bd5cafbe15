using System.Windows.Documents;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TranslationStudio.Editor.AIAssistant.BCM
{
	/// <summary>
	/// Responsible for drawing the segments from the document
	/// </summary>
	public interface IBCMSegmentDrawer
	{
		/// <summary>
		/// The WPF span built up by the VisitSegment calls.
		/// </summary>
		Span Result { get; }

		void VisitSegment(Segment segment);
	}
}
