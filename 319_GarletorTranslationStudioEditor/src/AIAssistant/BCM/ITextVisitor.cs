/*
 * Visits BCM segments and exposes the text they produce as Result.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TranslationStudio.Editor.AIAssistant.BCM
{
	public interface ITextVisitor
	{
		string Result { get; }

		void VisitSegment(Segment segment);
	}
}
