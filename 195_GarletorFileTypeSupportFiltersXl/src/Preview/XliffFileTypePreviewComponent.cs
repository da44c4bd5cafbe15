/*
 * Preview component for the XLIFF file type, identified by the constant Id. It targets the
 * "BcmPreview" generator and hands out a new BcmAnnotator, whose segment markers the preview
 * writer relies on for navigation.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Xliff.Preview.Annotation;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Preview
{
	internal class XliffFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		internal const string Id = "XliffFileTypePreviewComponent";

		public override string FileTypePreviewComponentId
		{
			get { return Id; }
		}

		public override GeneratorId TargetGeneratorId
		{
			get { return new GeneratorId("BcmPreview"); }
		}

		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new BcmAnnotator();
		}
	}
}
