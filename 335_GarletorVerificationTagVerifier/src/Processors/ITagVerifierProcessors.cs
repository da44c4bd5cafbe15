/*
 * Contract for a check that inspects one source and target segment pair and reports what it finds.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Verification.TagVerifier.Processors
{
	internal interface ITagVerifierProcessors
	{
		void Process(ITagVerifierMessageReporter messageReporter, Settings settings, ISegment sourceSegment, ISegment targetSegment);
	}
}
