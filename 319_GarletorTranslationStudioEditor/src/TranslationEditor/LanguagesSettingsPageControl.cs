/*
 * User control that shows a languages icon and binds a language choice control and a prompt check
 * box to editor settings. Assigning EditorSettings binds DefaultSourceLanguage,
 * DefaultTargetLanguage and PromptForLanguages with OnPropertyChanged updates, so edits reach the
 * settings at once. The control owns the bitmap made from the icon and frees it in its Disposed
 * handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	public partial class LanguagesSettingsPageControl : UserControl
	{
		private Image _image;
		private ITranslatableDocumentEditorSettings _editorSettings;

		public LanguagesSettingsPageControl()
		{
			InitializeComponent();
			Icon icon = ImageResources.DocumentLanguages;
			_image = IconUtil.IconToBitmap(icon, 32, 32);
			_languagesPictureBox.Image = _image;
			icon.Dispose();
			_languageChoiceControl.SourceLanguageInfo = Common.Files.LanguageChoiceControl.LanguageInfo.ShowEditor;
			// Replaces the designer's read-only target setting so both languages can be edited.
			_languageChoiceControl.TargetLanguageInfo = Common.Files.LanguageChoiceControl.LanguageInfo.ShowEditor;
			Disposed += LanguagesSettingsPageControl_Disposed;
		}

		private void LanguagesSettingsPageControl_Disposed(object sender, EventArgs e)
		{
			// The image is detached from the picture box before it is disposed, so the box never
			// holds a disposed bitmap.
			_languagesPictureBox.Image = null;
			if(_image != null)
			{
				_image.Dispose();
				_image = null;
			}
		}

		public ITranslatableDocumentEditorSettings EditorSettings
		{
			get
			{
				return _editorSettings;
			}
			set
			{
				_editorSettings = value;

				SettingsBinder.DataBindSetting<Language>(_languageChoiceControl, "SourceLanguage", _editorSettings, "DefaultSourceLanguage", DataSourceUpdateMode.OnPropertyChanged, null);
				SettingsBinder.DataBindSetting<Language>(_languageChoiceControl, "TargetLanguage", _editorSettings, "DefaultTargetLanguage", DataSourceUpdateMode.OnPropertyChanged, null);
				SettingsBinder.DataBindSetting<bool>(_prompCheckBox, "Checked", _editorSettings, "PromptForLanguages", DataSourceUpdateMode.OnPropertyChanged, null);
			}
		}
	}
}
