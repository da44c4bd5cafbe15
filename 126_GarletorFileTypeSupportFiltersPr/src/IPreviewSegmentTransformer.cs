using Garletor.Core.Bcm.BcmModel;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
	/// <summary>
	/// The component responsible for processing translatable text
	/// inside a subclass of AbstractMarkerWithContent.        
	/// </summary>
	public interface IPreviewSegmentTransformer
	{
		/// <summary>
		/// Identifier of the preview segment transformer
		/// </summary>
		string FragmentRendererId { get; }

		/// <summary>
		/// Transform the translatable text inside the AbstractMarkerWithContent (e.g. by
		/// surrounding it with a highlighting HTML element).        
		/// </summary>		
		SegmentTransformationResult TransformSegment(Fragment fragment);
	}
}
