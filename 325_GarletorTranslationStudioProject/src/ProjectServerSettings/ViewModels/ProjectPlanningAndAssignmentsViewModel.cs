/*
 * Holds the server, the target languages and the assignment list of a published project's planning
 * for binding, each setter passing its new value through ObservableObject's SetProperty.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
	/// <summary>
	/// The planning of a published project: its server's phases over the assignments of its target languages.
	/// </summary>
	public class ProjectPlanningAndAssignmentsViewModel : ObservableObject
	{
		private string _server;
		private IEnumerable<Language> _targetLanguages;
		/// <summary>
		/// Starts as an empty collection, so Assignments is not null before it is first set, unlike
		/// Server and TargetLanguages, which start null.
		/// </summary>
		private ObservableCollection<ProjectAssignment> _assignments = new ObservableCollection<ProjectAssignment>();

		public string Server
		{
			get => _server;
			set => SetProperty(ref _server, value);
		}

		public IEnumerable<Language> TargetLanguages
		{
			get => _targetLanguages;
			set => SetProperty(ref _targetLanguages, value);
		}

		public ObservableCollection<ProjectAssignment> Assignments
		{
			get => _assignments;
			set => SetProperty(ref _assignments, value);
		}
	}
}
