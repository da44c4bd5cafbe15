/*
 * Implements IFilesBrowser by calling CommonPaths.BrowseAddFiles with the owner window given at
 * construction and the text "Add Files", and returns the resulting paths array.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Files
{
	public class FilesBrowser : IFilesBrowser
	{
		private readonly IWin32Window _windowOwner;

		public  FilesBrowser(IWin32Window windowOwner)
		{
			_windowOwner = windowOwner;
		}

		#region IFilesBrowser Members

		public string[] BrowseFiles()
		{
			return CommonPaths.BrowseAddFiles(_windowOwner, "Add Files", true);
		}

		#endregion
	}
}
