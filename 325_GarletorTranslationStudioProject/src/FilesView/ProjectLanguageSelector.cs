using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The folder tree's language list: the project's source language, then its target languages. (The common
	/// layer's flag combo box, ProjectLanguagesComboBox, waits on the flags' display options.)
	/// </summary>
	internal class ProjectLanguageSelector : ComboBox
	{
		private IProject _project;

		public ProjectLanguageSelector()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Setting it lists the project's languages again, with none picked; null empties the list.
		/// </summary>
		public IProject Project
		{
			get => _project;
			set
			{
				_project = value;
				Items.Clear();
				if (_project != null)
				{
					Items.Add(_project.SourceLanguage);
					Items.AddRange(_project.TargetLanguages.Cast<object>().ToArray());
				}
			}
		}

		/// <summary>
		/// The language picked; a language the project doesn't have picks none.
		/// </summary>
		public Language SelectedLanguage
		{
			get => SelectedItem as Language;
			set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
		}
	}
}
