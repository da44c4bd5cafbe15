/*
 * Serialized-BCM preview component with a fixed id that targets the "BcmPreview" generator. Each
 * call to GetAnnotator returns a fresh GDFBcmSegmentAnnotator.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Preview
{
	public class GdfFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		internal const string Id = "GDFFileTypePreviewComponent";

		public override string FileTypePreviewComponentId => Id;

		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new GDFBcmSegmentAnnotator();
		}
	}
}
