/*
 * Plugs segment annotation into the default preview generator: each Annotate call creates a new
 * AemBcmSegmentAnnotator and runs it over the whole document, so no annotator state carries over
 * between calls.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents
{
	internal class AemAnnotatingFileTypePreviewComponent : AbstractFileTypePreviewComponent
	{
		internal const string Id = "AemAnnotatingFileTypePreviewComponent";
		public override string FileTypePreviewComponentId => Id;
		public override GeneratorId TargetGeneratorId => GeneratorId.Default;

		public override void Annotate(Document bcm)
		{
			new AemBcmSegmentAnnotator().Annotate(bcm);
		}
	}
}
