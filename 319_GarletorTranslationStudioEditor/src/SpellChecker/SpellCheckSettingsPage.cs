/*
 * Backs a spell-check options page: it copies the provider's spell-check settings into a control
 * that is built on first use, lets the user edit them there, and writes them back on Save. When
 * the control is first built and spell checking is available, the current spell checker manager's
 * events are suspended and that manager is remembered. Save pushes only the changed values while
 * the settings' own events are suspended. It then either resets or resumes the remembered manager,
 * depending on whether the active manager changed. GetControl must run before ResetToDefaults or
 * Save, because both use the control without a null check.
 */
using Garletor.Core.Settings;
using Garletor.SpellChecking.Api;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	internal class SpellCheckSettingsPage : AbstractSettingsPage
	{
		/// <summary>
		/// Built on the first GetControl call and kept until Dispose; null before then.
		/// </summary>
		private SpellCheckSettingsPageControl _control;

		/// <summary>
		/// Manager whose events were suspended in GetControl; stays null if spell checking was
		/// unavailable when the control was built.
		/// </summary>
		private ISpellCheckerManager _previousManager;

		private readonly ISpellCheckerProvider _spellCheckerProvider;

		public SpellCheckSettingsPage(ISpellCheckerProvider spellCheckerProvider)
		{
			_spellCheckerProvider = spellCheckerProvider;
		}

		public override object GetControl()
		{
			// Only the first call fills the control, so later calls return the same instance with
			// the user's pending edits.
			if (_control == null)
			{
				_control = new SpellCheckSettingsPageControl
				{
					EnableOnTheFlySpellCheck = _spellCheckerProvider.SpellCheckSettings.EnableOnTheFlySpellCheck,
					IgnoreUppercaseWords = _spellCheckerProvider.SpellCheckSettings.IgnoreWordsInUppercase,
					IgnoreWordsWithNumbers = _spellCheckerProvider.SpellCheckSettings.IgnoreWordsWithNumbers,
					IgnoreUrisAndFiles = _spellCheckerProvider.SpellCheckSettings.IgnoreInternetAndFileAddresses,
					IgnoreEmailAddresses = _spellCheckerProvider.SpellCheckSettings.IgnoreEmailAddresses,
					SkipLockedSegments = _spellCheckerProvider.SpellCheckSettings.SkipLockedSegments,
					SkipHundredPercentMatchSegments = _spellCheckerProvider.SpellCheckSettings.SkipHundredPercentMatchSegments,
					SkipContextMatchSegments = _spellCheckerProvider.SpellCheckSettings.SkipContextMatchSegments
				};
				if (_spellCheckerProvider.IsSpellCheckAvailable)
				{
					_spellCheckerProvider.CurrentSpellCheckerExtension.SpellCheckerManager.SuspendEvents();
					_previousManager = _spellCheckerProvider.CurrentSpellCheckerExtension.SpellCheckerManager;
				}
				_control.ListSpellCheckerExtensions = _spellCheckerProvider.SpellCheckerExtensions;
				// Selects the extension whose id matches the stored id; if several match, the last
				// one wins, and if none match, the selection keeps the control's default.
				foreach (ISpellCheckerExtension spellCheckerExtension in _spellCheckerProvider.SpellCheckerExtensions)
				{
					if (spellCheckerExtension.ExtensionId == _spellCheckerProvider.SpellCheckSettings.CurrentSpellCheckerExtensionPointId)
					{
						_control.SelectedSpellChecker = spellCheckerExtension;
					}
				}
			}
			return _control;
		}

		public override void ResetToDefaults()
		{
			// Defaults turn every option on except skipping 100% match and context match segments;
			// only the control changes until Save runs.
			_control.EnableOnTheFlySpellCheck = true;
			_control.IgnoreUppercaseWords = true;
			_control.IgnoreWordsWithNumbers = true;
			_control.IgnoreUrisAndFiles = true;
			_control.IgnoreEmailAddresses = true;
			_control.SkipLockedSegments = true;
			_control.SkipHundredPercentMatchSegments = false;
			_control.SkipContextMatchSegments = false;
		}

		public override void Save()
		{
			ISpellCheckSettings spellCheckSettings = _spellCheckerProvider.SpellCheckSettings;
			spellCheckSettings.SuspendEvents();
			// Each setting is assigned only when it differs from the control's value, so unchanged
			// values are left untouched.
			if (spellCheckSettings.CurrentSpellCheckerExtensionPointId != _control.SelectedSpellChecker.ExtensionId)
			{
				spellCheckSettings.CurrentSpellCheckerExtensionPointId = _control.SelectedSpellChecker.ExtensionId;
			}
			if (spellCheckSettings.EnableOnTheFlySpellCheck != _control.EnableOnTheFlySpellCheck)
			{
				spellCheckSettings.EnableOnTheFlySpellCheck = _control.EnableOnTheFlySpellCheck;
			}
			if (spellCheckSettings.IgnoreWordsInUppercase != _control.IgnoreUppercaseWords)
			{
				spellCheckSettings.IgnoreWordsInUppercase = _control.IgnoreUppercaseWords;
			}
			if (spellCheckSettings.IgnoreWordsWithNumbers != _control.IgnoreWordsWithNumbers)
			{
				spellCheckSettings.IgnoreWordsWithNumbers = _control.IgnoreWordsWithNumbers;
			}
			if (spellCheckSettings.IgnoreInternetAndFileAddresses != _control.IgnoreUrisAndFiles)
			{
				spellCheckSettings.IgnoreInternetAndFileAddresses = _control.IgnoreUrisAndFiles;
			}
			if (spellCheckSettings.IgnoreEmailAddresses != _control.IgnoreEmailAddresses)
			{
				spellCheckSettings.IgnoreEmailAddresses = _control.IgnoreEmailAddresses;
			}
			if (spellCheckSettings.SkipLockedSegments != _control.SkipLockedSegments)
			{
				spellCheckSettings.SkipLockedSegments = _control.SkipLockedSegments;
			}
			if (spellCheckSettings.SkipHundredPercentMatchSegments != _control.SkipHundredPercentMatchSegments)
			{
				spellCheckSettings.SkipHundredPercentMatchSegments = _control.SkipHundredPercentMatchSegments;
			}
			if (spellCheckSettings.SkipContextMatchSegments != _control.SkipContextMatchSegments)
			{
				spellCheckSettings.SkipContextMatchSegments = _control.SkipContextMatchSegments;
			}
			// If changing the extension replaced the manager, the old manager is reset rather than
			// resumed; otherwise the same manager resumes, and nothing happens when no manager was
			// suspended.
			if (_spellCheckerProvider.CurrentSpellCheckerExtension.SpellCheckerManager != _previousManager && _previousManager != null)
			{
				_previousManager.ResetEvents();
			}
			else
			{
				_previousManager?.ResumeEvents();
			}
			spellCheckSettings.ResumeEvents();
		}

		public override void Cancel()
		{
			base.Cancel();
			// Resumes events on whichever manager is current at cancel time, which undoes the
			// suspension from GetControl when that manager is still the active one.
			if (_spellCheckerProvider.IsSpellCheckAvailable)
			{
				_spellCheckerProvider.CurrentSpellCheckerExtension.SpellCheckerManager.ResumeEvents();
			}
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				// Clearing the field lets a later GetControl build a fresh control from the stored
				// settings.
				_control = null;
			}
		}
	}
}
