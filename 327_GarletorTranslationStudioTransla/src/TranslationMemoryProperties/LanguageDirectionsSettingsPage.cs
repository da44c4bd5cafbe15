/*
 * Hosts the control that edits a server-based translation memory's language directions. The
 * control is created once and made read-only when the context is read-only or the "tm.edit"
 * permission check fails. Save and ValidateInput pass their work to that control, so GetControl
 * must run first.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Interface;
using Garletor.TranslationStudio.Common.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	/// <summary>
	/// Settings page for display and editing of server defined language bundnles.
	/// </summary>
	internal class LanguageDirectionsSettingsPage : AbstractTranslationMemorySettingsPage
	{
		private LanguageDirectionsSettingsPageControl _control;

		#region Implementations of IXmlSettingsSection

		public override object GetControl()
		{
			if (_control == null)
			{
				_control = new LanguageDirectionsSettingsPageControl();
				var translationProviderService = GlobalServices.Context.GetService<ITranslationProviderService>();
				var hasPermission = TranslationMemoryUtil.HasPermission(TranslationMemory, translationProviderService.TranslationProviderCredentialStore, "tm.edit", false);

				if (Context.ReadOnly || !hasPermission)
				{
					_control.ReadOnly = true;
				}
				// The cast requires a server-based management object; any other kind throws
				// InvalidCastException.
				_control.TranslationMemoryManagementObject = (ServerBasedTranslationMemoryManagementObject)Context.TranslationMemoryManagementObject;
			}

			return _control;
		}

		/// <summary>
		/// Nothing to reset, which matches HasDefaultSettings returning false.
		/// </summary>
		public override void ResetToDefaults()
		{
		}

		public override bool HasDefaultSettings => false;

		#endregion

		#region IXmlSetting Members

		/// <summary>
		/// Saves the language directions page settings.
		/// </summary>
		public override void Save()
		{
			_control.UpdateTranslationMemory();
		}

		public override bool ValidateInput()
		{
			// Because of short-circuiting, the control is validated only when the base validation
			// passes.
			return base.ValidateInput() && _control.ValidateInput();
		}
		#endregion

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				_control = null;
			}
		}
	}
}
