/*
 * Backs the bilingual reference file page by wrapping a FileExplorerViewModel and exposing the
 * perfect-match options for the current project. Setting Project passes the project to the
 * explorer and seeds both checkboxes from the project's PerfectMatchTaskSettings, so Project must
 * be assigned before PerfectMatchSettings is read, or it throws. Toggling MarkAsPerfectMatch
 * writes the new value back into the project's settings group.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
	public class BilingualFilesViewModel : ViewModelBase
	{
		public BilingualFilesViewModel(FileExplorerViewModel fileExplorerViewModel)
		{
			FileExplorerViewModel = fileExplorerViewModel;
		}

		public IProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				FileExplorerViewModel.Project = value;
				// PreserveOriginalProperties starts as the opposite of the stored lock flag, but
				// later edits to either checkbox leave the other unchanged.
				MarkAsPerfectMatch = PerfectMatchSettings.MarkAsPerfectMatchAndLock.Value;
				PreserveOriginalProperties = !PerfectMatchSettings.MarkAsPerfectMatchAndLock.Value;
			}
		}
        internal List<ITranslatableFile> ProjectTranslatableFiles { get; set; }
		public bool MarkAsPerfectMatch
		{
			get { return Get(() => MarkAsPerfectMatch); }
			set
			{
				// The project's settings are written only when Set reports a change.
				if (Set(() => MarkAsPerfectMatch, value))
				{
					var settings = _project.Settings.GetSettingsGroup<PerfectMatchTaskSettings>();
					settings.MarkAsPerfectMatchAndLock.Value = MarkAsPerfectMatch;
				}
			}
		}
		public bool PreserveOriginalProperties
		{
			get { return Get(() => PreserveOriginalProperties); }
			set
			{
				Set(() => PreserveOriginalProperties, value);
			}
		}
		public FileExplorerViewModel FileExplorerViewModel { get; }

		public PerfectMatchTaskSettings PerfectMatchSettings
		{
			get
			{
				// The group is looked up on first read and then cached, so a Project assigned
				// later does not replace it unless the setter is used.
				if (_perfectMatchTaskSettings == null)
				{
					if (Project != null)
					{
						_perfectMatchTaskSettings = Project.Settings.GetSettingsGroup<PerfectMatchTaskSettings>();
					}
					else
					{
						throw new System.ArgumentNullException("PerfectMatchSettings");
					}
				}
				return _perfectMatchTaskSettings;
			}
			set
			{
				_perfectMatchTaskSettings = value;
			}
		}
		public void LoadData(bool firstTimeShow, List<ITranslatableFile> translatableFiles = null)
		{
			FileExplorerViewModel.LoadData(firstTimeShow, translatableFiles);
		}

		#region PrivateMembers
		private PerfectMatchTaskSettings _perfectMatchTaskSettings;
		private IProject _project;

		#endregion
	}
}
