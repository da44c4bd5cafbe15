using System;
using System.ComponentModel;

namespace Garletor.ProjectApi
{
	/// <summary>
	/// Bindings can observe changes to this template through INotifyPropertyChanged.
	/// </summary>
	public interface IProjectTemplate : IProjectConfiguration, ISettingsBundleProvider, IObjectWithSettings, INotifyPropertyChanged
	{
		Guid Guid { get; }

		string Name { get; set; }

		string Description { get; set; }

		string FilePath { get; }

		string ProjectLocation { get; set; }

		/// <summary>
		/// The task sequence that projects made from the template start with.
		/// </summary>
		new IComplexTaskTemplate StartTaskTemplate { get; set; }

		/// <summary>
		/// Writes the template to its file.
		/// </summary>
		void Save();

		/// <summary>
		/// FilePath and ProjectTemplateFilePath are both get-only; SaveAs writes the template to
		/// another path.
		/// </summary>
		string ProjectTemplateFilePath { get; }

		void Delete();

		void Check();

		void SaveAs(string projectTemplateFilePath);

		void UpdateFromProject(IProject p);

		bool IsCloudTemplate();

		bool IsGSTemplate();
	}
}
