using System.Drawing;
using Garletor.Core.Globalization;
using Garletor.Platform.UI.DataListControl;
using Garletor.Platform.UI.FlagsControls;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Provides the flag image for cells that hold a language.
	/// </summary>
	public class LanguageImageProvider : ICellImageProvider
	{
		/// <summary>
		/// Data that is not a Language, including null, gets no image; the icon is always null.
		/// </summary>
		public void GetImage(IDataListRow row, object data, out Image image, out Icon icon)
		{
			icon = null;
			var language = data as Language;
			image = language != null ? new FlagResources(language).Image : null;
		}
	}
}
