using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services.ContextProperties
{
	/// <summary>
	/// Enters the file, group and unit contexts the paragraph units are in. A file, a group and a
	/// named unit each add a level of document structure, which their traversed consumers leave
	/// again; an unnamed unit adds a context but no structure level.
	/// </summary>
	internal class ContextInformationService : IContextInformationService
	{
		private readonly IContextInfoBuilderService _contextInfoBuilderService;
		private readonly IContextInfoContext _contextInfoContext;
		private readonly IStructureInfoContext _structureInfoContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;

		public ContextInformationService(IContextInfoBuilderService contextInfoBuilderService, IContextInfoContext contextInfoContext, IStructureInfoContext structureInfoContext, IGarletorFrameworkService garletorFrameworkService)
		{
			_contextInfoBuilderService = contextInfoBuilderService;
			_contextInfoContext = contextInfoContext;
			_structureInfoContext = structureInfoContext;
			_garletorFrameworkService = garletorFrameworkService;
		}

		public void EnterFileContext(string displayName)
		{
			EnterStructureContext(_contextInfoBuilderService.BuildFileContextInfo(displayName));
		}

		public void EnterGroupContext(string displayName)
		{
			EnterStructureContext(_contextInfoBuilderService.BuildGroupContextInfo(displayName));
		}

		public void EnterUnitContext(string displayName)
		{
			EnterStructureContext(_contextInfoBuilderService.BuildUnitContextInfo(displayName));
		}

		public void EnterUnitContext()
		{
			_contextInfoContext.EnterContext(_contextInfoBuilderService.BuildUnitContextInfo(StringResources.Unit_Context_Name));
		}

		public void LeaveCurrentContext()
		{
			_contextInfoContext.LeaveCurrentContext();
		}

		private void EnterStructureContext(IContextInfo contextInfo)
		{
			_contextInfoContext.EnterContext(contextInfo);
			_structureInfoContext.StructureInfo = _garletorFrameworkService.CreateStructureInfo(contextInfo, _structureInfoContext.StructureInfo);
		}
	}
}
