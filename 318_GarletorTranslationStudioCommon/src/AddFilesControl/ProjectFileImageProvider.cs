/*
 * Turns a project file's icon into a frozen WPF ImageSource. When the file has a filter
 * definition, the file-type icon at 16x16 is used. Otherwise the icon for the file's local path is
 * used. The System.Drawing icon is written to an in-memory PNG, and the BitmapImage decodes it
 * from there.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Garletor.Platform.UI;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
	/// <summary>
	/// Gets the relevant ImageSource for a project file
	/// </summary>
	public class ProjectFileImageProvider
	{
		#region private methods

		private System.Drawing.Icon GetIcon(IProjectFile projectFile)
		{
			System.Drawing.Icon icon = null;
			// A filter definition takes priority. If its file-type icon is null the result is
			// null, and there is no fallback to the local path.
			if (projectFile?.FilterDefinition != null)
			{
				icon
					= projectFile
						.FilterDefinition
						.FileTypeInformation
						.Icon
						?.GetIcon(new System.Drawing.Size(16, 16));
			}
			else if (projectFile != null)
			{
				icon = IconUtil.GetIcon(projectFile.LocalFilePath, true, false);
			}

			return icon;
		}

		#endregion

		#region public methods

		public ImageSource GetImageSource(IProjectFile projectFile)
		{
			System.Drawing.Image source = null;
			var icon = GetIcon(projectFile);

			if (icon != null)
			{
				source = icon.ToBitmap();
			}

			// A null file or a missing icon gives no image.
			if (source == null)
				return null;

			var bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			var stream = new MemoryStream();
			source.Save(stream, ImageFormat.Png);
			// The stream must be rewound after Save, or the bitmap would read from its end.
			stream.Seek(0, SeekOrigin.Begin);
			bitmapImage.StreamSource = stream;
			bitmapImage.EndInit();
			// A frozen image cannot be changed and can be used from threads other than the one
			// that built it.
			bitmapImage.Freeze();
			return bitmapImage;
		}
		#endregion
	}
}
