/*
 * Settings page for the passwords of a file-based translation memory. It builds its control on the
 * first request, then validates and saves through that same control.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	public class AccessRightsSettingsPage : AbstractTranslationMemorySettingsPage
	{
		private AccessRightsSettingsControl _control;

		public override object GetControl()
		{
			// Later calls reuse the cached control instead of rebuilding it.
			if (_control == null)
			{
				_control = new AccessRightsSettingsControl();

				var tmManagemetnObject = Context.TranslationMemoryManagementObject;

				var tm = tmManagemetnObject.TranslationMemory as FileBasedTranslationMemory;
				if (tm == null)
				{
					throw new ArgumentException("You can only set passwords on file-based translation memories.");
				}
				_control.TranslationMemory = tm;
				_control.ReadOnly = Context.ReadOnly;
			}
			return _control;
		}

		public override void ResetToDefaults()
		{
		}

		public override bool ValidateInput()
		{
			// Relies on GetControl having already created the control.
			return _control.ValidatePasswords();
		}

		public override void Save()
		{
			_control.UpdatePasswords();
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				// Clearing the field lets a later GetControl build a fresh control.
				_control = null;
			}
		}
	}
}
