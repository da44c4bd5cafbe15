using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// Extends the SegmentRenumberingBilingualProcessor class so that
	/// the renumbering stays enabled once the file properties have been set.
	/// </summary>
	public class VirtualSegmentRenumberingBilingualProcessor : SegmentRenumberingBilingualProcessor
	{
		/// <summary>
		/// Overriding this method keeps the processor enabled, even when the view is not
		/// for a bilingual file.
		/// </summary>
		/// <param name="fileInfo"></param>
		public override void SetFileProperties(IFileProperties fileInfo)
		{
			// The base call runs first because it may set Enabled; the assignment after it
			// overrides that result.
			base.SetFileProperties(fileInfo);

			//make sure the feature is enabled even when there is no bilingual files
			Enabled = true;
		}
	}
}
