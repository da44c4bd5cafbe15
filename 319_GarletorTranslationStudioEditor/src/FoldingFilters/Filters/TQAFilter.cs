/*
 * Folding filter that shows segment rows containing TQA entries. It appears in the review group
 * only when the studio license has the AllowTQA feature active.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class TQAFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		/// <summary>
		/// Queried each time Visible is read, so the drop-down entry follows the current license
		/// state.
		/// </summary>
		private readonly IStudioLicense _studioLicense;

		private readonly IProjectManagementService _projectManagementService;

		public string Id
		{
			get
			{
				return "FoldingFilter_TQA";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterTQAFilter_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderReview";
			}
		}

		/// <summary>
		/// Returns true only when IsFeatureActive reports AllowTQA; in every other case the getter
		/// returns false.
		/// </summary>
		public bool Visible
		{
			get
			{
				if (_studioLicense.IsFeatureActive("AllowTQA"))
				{
					return true;
				}
				bool flag = OverrideLicenseUtils.IsLicenseOverriden("AllowTQA", _projectManagementService.CurrentProject);
				return false;
			}
		}

		public TQAFilter(IStudioLicense studioLicense, IProjectManagementService projectManagementService)
		{
			_studioLicense = studioLicense;
			_projectManagementService = projectManagementService;
		}

		public bool SetRowVisibility(IRowInfo row)
		{
			// Relies on the row's own ContainsTQAs flag; non-segment rows fold.
			return row.IsSegment && row.ContainsTQAs;
		}
	}
}
