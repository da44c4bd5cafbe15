/*
 * Holds the root of the termbase field tree for binding, wrapped in a one-element list, and resets
 * that tree on request.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Common.Licensing.Provider.Core.UI.Mvvm;
using Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology
{
	class ProjectTermbaseFieldsSettingsViewModel : ViewModelBase
	{
		public List<FieldModel> AllProviders { get; set; }
		/// <summary>
		/// This is computed once in the constructor from the root's children; later changes to the
		/// tree do not update it.
		/// </summary>
		public bool HasAnyProviders { get; }

		public ProjectTermbaseFieldsSettingsViewModel(FieldModel root)
		{
			AllProviders = new List<FieldModel> { root };
			HasAnyProviders = root.Fields.Any();
		}

		internal void ResetToDefaults()
		{
			AllProviders[0].ResetToDefaults();
		}
	}
}
