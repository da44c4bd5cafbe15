/*
 * Start-screen contract that combines file icon lookup with creating projects and opening
 * documents, packages and shared projects. It also adds an existing file with a codepage name, and
 * selects files while returning the chosen codepage.
 */
using Garletor.Core.Globalization;


namespace Garletor.TranslationStudio.UI.Start.Splash
{
	public interface IWelcomeProxy : IFileIconProvider
	{
		#region Public Properties

		/// <summary>
		/// Gets the chosen file collection
		/// </summary>
		Api.ProjectManagement.IChosenFileCollection Files { get; }
		#endregion

		#region Public Methods

		void AddExistingFile(string fullPath, string codepageName);

		void CreateNewLanguageCloudProject();

		void CreateNewProjectBasedOnContext();

		void NewProject();

		void OpenDocument();

		void OpenGroupShareProject();

		void OpenPackage();

		string[] SelectFiles(out Codepage codepage);

		#endregion
	}
}
