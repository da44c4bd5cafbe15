// Stand-in for Infragistics' Infragistics.Win.Office2013ColorTable: the colour scheme the Office 2013 look
// uses, and the colours it gives. Changing the scheme raises ColorSchemeChanged.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public enum Office2013ColorScheme { White, WhiteVariation, WhiteVariation1, Gray, Gray2010, DarkGray, Black }

	public static class Office2013ColorTable
	{
		private static Office2013ColorScheme _colorScheme;

		public static Office2013ColorScheme ColorScheme
		{
			get { return _colorScheme; }
			set
			{
				if (_colorScheme == value)
					return;
				_colorScheme = value;
				ColorSchemeChanged?.Invoke(null, EventArgs.Empty);
			}
		}

		public static event EventHandler ColorSchemeChanged;

		/// <summary>The colours of the current scheme.</summary>
		public static Office2013Colors Colors => new Office2013Colors(_colorScheme);
	}

	public class Office2013Colors
	{
		private readonly Office2013ColorScheme _scheme;

		internal Office2013Colors(Office2013ColorScheme scheme)
		{
			_scheme = scheme;
		}

		private bool Dark => _scheme == Office2013ColorScheme.Black;

		private bool Gray => _scheme == Office2013ColorScheme.Gray || _scheme == Office2013ColorScheme.DarkGray || _scheme == Office2013ColorScheme.Gray2010;

		/// <summary>
		/// In this stub the colour table offers only these two colours, picked by how dark the
		/// scheme is, while Infragistics' Office2013Colors offers many more element colours.
		/// </summary>
		public Color DockAreaGradientLight => Dark ? Color.FromArgb(68, 68, 68) : Gray ? Color.FromArgb(241, 241, 241) : Color.White;

		public Color GalleryPreviewButtonHotTrackedGradientDark => Dark ? Color.FromArgb(96, 96, 96) : Color.FromArgb(205, 230, 247);
	}
}
