using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
	public class WordInstanceControl : GenericWordPreviewControl
	{
		public WordInstanceControl(OfficeInteropLoader officeInteropLoader) : base(officeInteropLoader) { }

		/// <summary>
		/// Called by name through the Word Quit event hook, so the name must match the string
		/// passed when hooking.
		/// </summary>
		public void _ApplicationQuit()
		{
			Application = null;
			ShowReopenWordPreviewControl();
		}

		private void ShowReopenWordPreviewControl()
		{
			// Word raises Quit on its own thread, so the controls are replaced on the UI thread.
			if (InvokeRequired)
			{
				Invoke(new System.Action(ShowReopenWordPreviewControl));
				return;
			}
			Controls.Clear();
			Controls.Add(new ReopenWordPreviewControl() { Dock = DockStyle.Fill });
		}

		protected override object OpenWordFile(string filePath)
		{
			// Check if there already is an active Word application which we have control over.
			// If not, create one.
			if (Application == null)
			{
				Application = CreateApplication();
			}

			// Word runs as a separate visible window rather than embedded, hence the notice added
			// below.
			Application.Visible = true;
			AddApplicationEventHandler("ApplicationEvents4_Event_Quit", "_ApplicationQuit");

			// Add a warning that Word is controlled externally
			Controls.Clear();
			Controls.Add(new ExternalWordNotificationControl() { Dock = DockStyle.Fill });

			// Open up the preview file
			return Application.Documents.Open(filePath, Visible: true);
		}

		protected override void CloseApplication()
		{
			// No app to close - has been set to null
			if (Application == null) return;

			try
			{
				RemoveApplicationEventHandler("ApplicationEvents4_Event_Quit", "_ApplicationQuit");
				// Passing 0 closes Word without saving, so the preview document is discarded.
				Application.Quit(SaveChanges: 0);
			}
			catch
			{
				// The Word Application has been closed by the user.
			}
			Application = null;
		}
	}
}
