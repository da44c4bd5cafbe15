/*
 * Creates the context infos for files, groups and units. It asks the framework service for a
 * context of the given type, then fills in its display code, name, resource description and
 * purpose; the context information service is what enters them.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Constants;
using Garletor.FileTypeSupport.Filters.Xliff2.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services.ContextProperties
{
	/// <summary>
	/// The contexts of the document structure: a file, a group and a unit, each shown with its name.
	/// </summary>
	internal class ContextInfoBuilderService : IContextInfoBuilderService
	{
		private readonly IGarletorFrameworkService _garletorFrameworkService;

		public ContextInfoBuilderService(IGarletorFrameworkService garletorFrameworkService)
		{
			_garletorFrameworkService = garletorFrameworkService;
		}

		public IContextInfo BuildContextInfo(string contextType)
		{
			return _garletorFrameworkService.CreateContextInfo(contextType);
		}

		public IContextInfo BuildFileContextInfo(string displayName)
		{
			// The display codes are FL for a file, G for a group and U for a unit; descriptions
			// come from the resources in the current resource culture.
			return Build(ContextInformationConstants.FileContextType, "FL", displayName, StringResources.File_Context_Description);
		}

		public IContextInfo BuildGroupContextInfo(string displayName)
		{
			return Build(ContextInformationConstants.GroupContextType, "G", displayName, StringResources.Group_Context_Description);
		}

		public IContextInfo BuildUnitContextInfo(string displayName)
		{
			return Build(ContextInformationConstants.UnitContextType, "U", displayName, StringResources.Unit_Context_Description);
		}

		private IContextInfo Build(string contextType, string displayCode, string displayName, string description)
		{
			var contextInfo = BuildContextInfo(contextType);
			contextInfo.DisplayCode = displayCode;
			contextInfo.DisplayName = displayName;
			contextInfo.Description = description;
			// The purpose is Information for all three kinds.
			contextInfo.Purpose = ContextPurpose.Information;
			return contextInfo;
		}
	}
}
