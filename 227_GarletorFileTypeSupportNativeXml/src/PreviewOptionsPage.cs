using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.AdministrationUI;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.FileTypeSupport.Native.Xml
{
	internal class PreviewOptionsPage : AbstractFilterDefinitionSettingsPage
		{
			/// <summary>
			/// implements interface method <see cref="Garletor.Studio.Settings.ISettingsPage.OnInit"/>.
			/// </summary>
			/// <param name="site"> settings page site</param>
			protected override void OnInit(ISettingsPageSite site)
			{
				base.OnInit(site);

				// The administrator is assigned before Load, and the control is built only after
				// Load, so it gets the dependency file manager as it stands once the settings are
				// loaded.
				_settings.FilterDefinitionAdministrator = FilterDefinitionAdministrator;
				_settings.Load();

				_control = new PreviewOptionsControl(_settings.DependencyFileManager);
			}

			#region ISettingsPage Members

			/// <summary>
			/// Implements interface method <see cref="Garletor.Studio.Settings.ISettingsPage.GetControl()"/>.
			/// </summary>
			/// <returns> ui control</returns>
			public override Control GetControl()
			{
				// Returns null until OnInit has run, because the control is created only there.
				return _control;
			}

			/// <summary>
			/// implements interface method <see cref="Garletor.Studio.Settings.ISettingsPage.ResetToDefaults"/>.
			/// </summary>
			public override void ResetToDefaults()
			{
			}

			/// <summary>
			/// Implements interface method <see cref="Garletor.Studio.Settings.ISettingsPage.Save()"/>.
			/// </summary>
			public override void Save()
			{
				_settings.Save();
			}

			#endregion

			#region Private Members

			/// <summary>
			/// ui control
			/// </summary>
			private PreviewOptionsControl _control;

			/// <summary>
			/// settings
			/// </summary>
			private PreviewSettings _settings = new PreviewSettings();
			#endregion
		}
}
