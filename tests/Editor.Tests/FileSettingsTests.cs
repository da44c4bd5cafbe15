using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
	/// <summary>
	/// The editor's file settings action (319) opens the settings dialog of the active document's file, which 325's
	/// project settings dialog builder makes, titled with the file's name.
	/// </summary>
	public class FileSettingsTests : IDisposable
	{
		private readonly EditorProgram _program = new EditorProgram();

		public void Dispose()
		{
			_program.Dispose();
		}

		[Fact]
		public void FileSettingsOpensTheActiveDocumentsFileSettings()
		{
			var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
			_program.Run(null, (container, window) =>
			{
				var action = window.ActionService.GetAction("FileSettingsAction");
				Assert.False(action.Enabled);
				_program.Open(container, file);
				_program.WaitFor(() => action.Enabled);

				string title = null;
				using (var timer = new Timer { Interval = 50 })
				{
					timer.Tick += (sender, e) =>
					{
						var dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "SettingsDialogForm");
						if (dialog != null && title == null)
						{
							title = dialog.Text;
							dialog.DialogResult = DialogResult.Cancel;
						}
					};
					timer.Start();
					action.Execute();
				}
				Assert.Contains(file.Filename, title);
			});
		}
	}
}
