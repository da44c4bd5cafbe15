using System.Windows.Forms;

namespace Garletor.Platform.UI.WaitCursor
{
	/// <summary>
	/// The cursor the application shows while it is busy.
	/// </summary>
	internal static class ApplicationWaitCursor
	{
		public static Cursor Cursor { get; private set; } = Cursors.WaitCursor;

		public static void SetCursor(Cursor cursor)
		{
			Cursor = cursor;
		}
	}
}
