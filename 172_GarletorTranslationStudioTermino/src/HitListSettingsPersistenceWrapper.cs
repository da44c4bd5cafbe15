/*
 * Saves and restores WinForms window bounds, control values and file-dialog start folders in named
 * user-settings groups, and escapes text to and from XML character data. UpdateForm and SaveForm
 * walk the form's controls through LoadControl and SaveControl, which build each setting key from
 * the control name plus its containers' names, so the two walks must stay in step for values to
 * come back. Each save method ends by calling Stop on the settings service.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Terminology
{
	internal class HitListSettingsPersistenceWrapper
	{
		private const string InitialDirectory = "InitialDirectory";
		internal IUserSettingsService UserSettingsService { get; }
		internal IHitListSettings Settings { get; }
		internal IPath Path { get; }

		public HitListSettingsPersistenceWrapper(IUserSettingsService userSettingsService, IHitListSettings settings, IPath path)
		{
			UserSettingsService = userSettingsService;
			Settings = settings;
			Path = path;
		}

		internal string GetInitialDirectory(string id)
		{
			var fileDialogSettings = UserSettingsService.UserSettings.GetSettingsGroup("FileDialog " + id);
			return fileDialogSettings.GetSetting<string>(InitialDirectory);
		}

		internal void SaveInitialDirectory(string id, string path)
		{
			var fileDialogSettings = UserSettingsService.UserSettings.GetSettingsGroup("FileDialog " + id);
			var directoryName = Path.GetDirectoryName(path);

			// Only the directory part of the chosen path is stored; when that part is null or
			// empty, the earlier value stays.
			if (!string.IsNullOrEmpty(directoryName))
			{
				fileDialogSettings.GetSetting<string>(InitialDirectory).Value = directoryName;
			}

			UserSettingsService.Stop();
		}

		internal void UpdateForm(Form form, string settingId)
		{
			var formSettings = UserSettingsService.UserSettings.GetSettingsGroup("Form " + settingId);

			// A saved Width is taken as a sign that the form was saved before; only then are
			// Height, Left and Top read and applied, without checking each of them.
			if (formSettings.GetSetting("Width", out int settingValue))
			{
				form.Width = settingValue;
				formSettings.GetSetting("Height", out settingValue);
				form.Height = settingValue;
				formSettings.GetSetting("Left", out settingValue);
				form.Left = settingValue;
				formSettings.GetSetting("Top", out settingValue);
				form.Top = settingValue;
			}

			foreach (Control c in form.Controls)
			{
				LoadControl(c, "", formSettings);
			}
		}

		private static void LoadControl(Control control, string prefix, Core.Settings.ISettingsGroup preferences)
		{
			string name = prefix + control.Name;

			// Matching on the exact runtime type name means a control whose class derives from one
			// of these types matches no case, so it is neither loaded nor saved.
			switch (control.GetType().ToString())
			{
				case "System.Windows.Forms.TextBox":
				case "System.Windows.Forms.ComboBox":
					preferences.GetSetting(name, out string textData);
					control.Text = textData;
					break;

				case "System.Windows.Forms.NumericUpDown":
					preferences.GetSetting(name, out int numericData);
					((NumericUpDown) control).Value = numericData;
					break;

				case "System.Windows.Forms.RadioButton":
					preferences.GetSetting(name, out bool boolData);
					((RadioButton) control).Checked = boolData;
					break;

				case "System.Windows.Forms.CheckBox":
					preferences.GetSetting(name, out boolData);
					((CheckBox) control).Checked = boolData;
					break;

				case "System.Windows.Forms.ListBox":
					// If the stored index cannot be applied, for example because the list now has
					// fewer items, the selection is cleared instead.
					try
					{
						preferences.GetSetting(name, out numericData);
						((ListBox)control).SelectedIndex = numericData;
					}
					catch
					{
						((ListBox)control).SelectedIndex = -1;
					}
					break;

				case "System.Windows.Forms.ListView":
					var listView = (ListView) control;
					for (int listColumn = 0; listColumn < listView.Columns.Count; listColumn++)
					{
						preferences.GetSetting(name + "column " + listColumn, out numericData);
						// A stored width of 0 falls back to an even share: a 300-pixel list with 3
						// columns gets 100 per column. Keys look like lvTermscolumn 0, with no
						// separator after the control name.
						listView.Columns[listColumn].Width = numericData != 0 ? numericData : listView.Width / listView.Columns.Count;
					}
					break;

				case "System.Windows.Forms.GroupBox":
				case "System.Windows.Forms.TableLayoutPanel":
					foreach (Control c in control.Controls)
					{
						// Children of a container get its name and a dash as their prefix, so a
						// check box chkCase inside group box grpOptions is stored as
						// grpOptions-chkCase.
						LoadControl(c, name + "-", preferences);
					}
					break;
			}
		}

		internal void SaveForm(Form form, string settingId)
		{
			var formSettings = UserSettingsService.UserSettings.GetSettingsGroup("Form " + settingId);
			formSettings.GetSetting<int>("Left").Value = form.Left;
			formSettings.GetSetting<int>("Top").Value = form.Top;
			formSettings.GetSetting<int>("Width").Value = form.Width;
			formSettings.GetSetting<int>("Height").Value = form.Height;

			foreach (Control c in form.Controls)
			{
				SaveControl(c, "", formSettings);
			}

			UserSettingsService.Stop();
		}

		private static void SaveControl(Control control, string prefix, Core.Settings.ISettingsGroup preferences)
		{
			string name = prefix + control.Name;
			switch (control.GetType().ToString())
			{
				case "System.Windows.Forms.TextBox":
				case "System.Windows.Forms.ComboBox":
					preferences.GetSetting<string>(name).Value = control.Text;
					break;

				case "System.Windows.Forms.NumericUpDown":
					// The value is parsed from the displayed text as an integer, and LoadControl
					// reads it back as an int.
					preferences.GetSetting<int>(name).Value = Convert.ToInt32(control.Text);
					break;

				case "System.Windows.Forms.RadioButton":
					preferences.GetSetting<bool>(name).Value = ((RadioButton) control).Checked;
					break;

				case "System.Windows.Forms.CheckBox":
					preferences.GetSetting<bool>(name).Value = ((CheckBox) control).Checked;
					break;

				case "System.Windows.Forms.ListBox":
					preferences.GetSetting<int>(name).Value = ((ListBox) control).SelectedIndex;
					break;

				case "System.Windows.Forms.ListView":
					var listView = (ListView) control;
					for (int listColumn = 0; listColumn < listView.Columns.Count; listColumn++)
					{
						preferences.GetSetting<int>(name + "column " + listColumn).Value = listView.Columns[listColumn].Width;
					}
					break;

				case "System.Windows.Forms.GroupBox":
				case "System.Windows.Forms.TableLayoutPanel":
					foreach (Control c in control.Controls)
					{
						SaveControl(c, name + "-", preferences);
					}
					break;
			}
		}

		/// <summary>
		/// Copies the setting into target only when GetSetting reports that it was found, so
		/// otherwise target keeps the caller's default.
		/// </summary>
		internal static void SafeGet<T>(Core.Settings.ISettingsGroup preferences, string name, ref T target)
		{
			if (preferences.GetSetting(name, out T result))
			{
				target = result;
			}
		}

		internal static string EscapeXml(string xml)
		{
			var utf8 = new UTF8Encoding();
			var stream = new MemoryStream();
			// The writer puts the UTF-8 byte-order mark ahead of the text, and decoding turns it
			// into one leading character that Substring(1) removes. Flush must come first so the
			// stream holds the written bytes.
			var strWriter = new XmlTextWriter(stream, Encoding.UTF8);
			// WriteString escapes markup characters, so a<b&c becomes a&lt;b&amp;c.
			strWriter.WriteString(xml);
			strWriter.Flush();
			var escapedXml = utf8.GetString(stream.ToArray()).Substring(1);
			strWriter.Close();
			return escapedXml;
		}

		internal static string RestoreEscapedXml(string escaped)
		{
			// Wrapping the text in a doc element gives the reader a root to step into. ReadString
			// then returns the enclosed text with entities decoded, turning a&lt;b back into a<b.
			escaped = "<doc>" + escaped + "</doc>";
			var utf8 = new UTF8Encoding();
			var stream = new MemoryStream(utf8.GetBytes(escaped));
			var strReader = new XmlTextReader(stream);
			strReader.ReadStartElement();
			var xml = strReader.ReadString();
			strReader.Close();
			return xml;
		}
	}
}
