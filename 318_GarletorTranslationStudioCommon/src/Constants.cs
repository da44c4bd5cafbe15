using System.Drawing;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// The colours the program's project, file and task lists and their schedules are drawn in.
	/// </summary>
	public static class Constants
	{
		public static readonly Color BorderColor = SystemColors.ControlDark;

		public static readonly Color BackGroundColor = SystemColors.Control;

		public static readonly Color TextColor = SystemColors.ControlText;

		public static readonly Color HighlightColor = SystemColors.Highlight;

		public static readonly Color LightHighlightColor = Color.FromArgb(204, 232, 255);

		/// <summary>Projects, files and tasks past their due date.</summary>
		public static readonly Color OverDueColor = Color.FromArgb(192, 0, 0);

		public static readonly Color OverDueLightColor = Color.FromArgb(255, 204, 204);

		/// <summary>Projects that are disabled.</summary>
		public static readonly Color DisabledColor = SystemColors.GrayText;
	}
}
