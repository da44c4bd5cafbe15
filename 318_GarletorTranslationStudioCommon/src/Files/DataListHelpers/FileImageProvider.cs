using System.Drawing;
using Garletor.Platform.UI;
using Garletor.Platform.UI.DataListControl;

namespace Garletor.TranslationStudio.Common.Files.DataListHelpers
{
	/// <summary>
	/// Provides both the big and small file icons when needed
	/// </summary>
	internal class FileImageProvider:ICellImageProvider
	{
			#region Interface implementation ICellImageProvider

			/// <summary>
		/// Gets image for the specific cell - gets the specific file type icon
		/// </summary>
		/// <param name="row"></param>
		/// <param name="data">associated data</param>
		/// <param name="image">null always</param>
		/// <param name="icon">specific file type icon</param>
		public void GetImage(IDataListRow row, object data, out Image image, out Icon icon)
		{
			// Only an icon is supplied; the image is always null.
			image = null;
			// row.Item must be a FileListItem; any other type throws here.
			var fileItem = (FileListItem)row.Item;

			if (fileItem.TranslatableFile != null && fileItem.TranslatableFile.FilterDefinition != null)
			{
                // A file with a filter definition shows its file type's 16×16 icon. Otherwise the
                // icon is looked up from the file name.
                icon = fileItem.TranslatableFile.FilterDefinition.FileTypeInformation.Icon.GetIcon(new Size(16, 16));
            }
			else
			{
                icon = IconUtil.GetIcon(fileItem.ActualName, true, false);
            }
		}

		#endregion
	}
}
