/*
 * Opens and closes framework contexts around parsed content, keeping the framework's context stack
 * in step with the parser. Each enter method creates a context info through the framework service,
 * clears its purpose, applies a non-empty display name and pushes it onto the shared context
 * object. The custom variant can also create a structure info whose parent is the current one and
 * make it current. Each enter must be matched by the leave method of the same kind, so that the
 * context and structure info state unwind in step.
 */
using System.Drawing;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
	internal class ContextInfoService
	{
		#region Fields

		private readonly ContextInfoContext _contextInfoContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;

		#endregion


		#region Constructor

		public ContextInfoService(ContextInfoContext contextInfoContext, GarletorFrameworkService garletorFrameworkService)
		{
			_contextInfoContext = contextInfoContext;
			_garletorFrameworkService = garletorFrameworkService;
		}

		#endregion


		#region Public methods

		/// <summary>
		/// Returns the pushed context so the caller can set more on it. A null or empty display
		/// name leaves the framework's default display name untouched.
		/// </summary>
		public IContextInfo EnterContext(string standardContextType, string displayName = null)
		{
			var contextInfo = _garletorFrameworkService.CreateContextInfo(standardContextType);
			contextInfo.Purpose = ContextPurpose.None;
			if (!string.IsNullOrEmpty(displayName))
			{
				contextInfo.DisplayName = displayName; 
			}
			_contextInfoContext.EnterContext(contextInfo);
			return contextInfo;
		}

		/// <summary>
		/// Pair with LeaveCurrentContextAndStructureInfo. Plain LeaveCurrentContext would pop the
		/// context but leave this structure info as the current one.
		/// </summary>
		public void EnterCustomContextAndSetStructureInfo(string code, string name, string description, string displayName = null, Color color = default)
		{
			var contextInfo = EnterCustomContext(code, name, description, displayName, color);
			SetStructureInfoInContext(contextInfo);
		}

		/// <summary>
		/// Works like EnterContext, but the framework builds the context from a code, name,
		/// description and colour. The default colour is passed through unchanged.
		/// </summary>
		public IContextInfo EnterCustomContext(string code, string name, string description, string displayName = null, Color color = default)
		{
			var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(code, name, description, color);
			contextInfo.Purpose = ContextPurpose.None;
			if (!string.IsNullOrEmpty(displayName))
			{
				contextInfo.DisplayName = displayName;
			}
			_contextInfoContext.EnterContext(contextInfo);
			return contextInfo;
		}

		public void LeaveCurrentContext()
		{
			_contextInfoContext.LeaveCurrentContext();
		}

		/// <summary>
		/// Pops the context before asking the shared state to revert its structure info.
		/// </summary>
		public void LeaveCurrentContextAndStructureInfo()
		{
			_contextInfoContext.LeaveCurrentContext();
			_contextInfoContext.RevertToParentStructureInfo();
		}

		/// <summary>
		/// The new structure info is linked to whatever structure info is current at the time of
		/// the call. Nested calls therefore build a chain that LeaveCurrentContextAndStructureInfo
		/// walks back one level at a time.
		/// </summary>
		private void SetStructureInfoInContext(IContextInfo contextInfo)
		{
			// The current structure info is read as the parent before it is replaced on the next
			// line.
			var structureInfo = _garletorFrameworkService.CreateStructureInfo(contextInfo, true, _contextInfoContext.CurrentStructureInfo);
			_contextInfoContext.CurrentStructureInfo = structureInfo;
		}



		#endregion
	}
}
