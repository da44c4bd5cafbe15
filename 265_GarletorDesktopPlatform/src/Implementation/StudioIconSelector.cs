using System.Drawing;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// The application's window icon: the secure-mode icon while the application runs in secure
	/// mode, the normal one otherwise. The start-up registers both once.
	/// </summary>
	public static class StudioIconSelector
	{
		private static Icon _applicationIcon;
		private static Icon _secureIcon;

		public static void SetIcons(Icon applicationIcon, Icon secureIcon)
		{
			_applicationIcon = applicationIcon;
			_secureIcon = secureIcon;
		}

		public static Icon GetApplicationIcon()
		{
			if (_secureIcon != null && StudioPlatform.Studio.IsSecureMode)
			{
				return _secureIcon;
			}

			return _applicationIcon;
		}
	}
}
