/*
 * Creates context infos through the framework service and enters them on a shared
 * ContextInfoContext. The AndSetStructureInfo variants can also move that context's current
 * structure info. After entering a context, those variants build a new structure info from it and
 * the current one. LeaveCurrentContextAndStructureInfo leaves the context and reverts to the
 * parent structure info, so each such entry should be paired with that call to keep both levels
 * aligned.
 */
using System.Drawing;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class ContextInfoService
    {
        private readonly ContextInfoContext _contextInfoContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public ContextInfoService(ContextInfoContext contextInfoContext, GarletorFrameworkService garletorFrameworkService)
        {
            _contextInfoContext = contextInfoContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public IContextInfo EnterContextAndSetStructureInfo(string standardContextType, string displayName = null)
        {
            var contextInfo = EnterContext(standardContextType, displayName);
            SetStructureInfoInContext(contextInfo);
            return contextInfo;
        }

        public IContextInfo EnterContext(string standardContextType, string displayName = null)
        {
            var contextInfo = _garletorFrameworkService.CreateContextInfo(standardContextType);

            SetPurpose(standardContextType, contextInfo);

            // A null or empty display name keeps whatever display name the created context already
            // has.
            if (!string.IsNullOrEmpty(displayName))
            {
                contextInfo.DisplayName = displayName;
            }

            _contextInfoContext.EnterContext(contextInfo);
            return contextInfo;
        }

        private static void SetPurpose(string standardContextType, IContextInfo contextInfo)
        {
            // Standard types recognised by TMMatchContextTypes are marked as match contexts; any
            // other standard type, like every custom context, gets an undefined purpose.
            contextInfo.Purpose = TMMatchContextTypes.IsDefined(standardContextType) ? ContextPurpose.Match : ContextPurpose.Undefined;
        }

        /// <summary>
        /// The default color is an empty Color struct. Unlike the standard variant, this one
        /// returns nothing.
        /// </summary>
        public void EnterCustomContextAndSetStructureInfo(string code, string name, string description, string displayName = null, Color color = new Color())
        {
            var contextInfo = EnterCustomContext(code, name, description, displayName, color);
            SetStructureInfoInContext(contextInfo);
        }

        public IContextInfo EnterCustomContext(string code, string name, string description, string displayName = null, Color color = new Color())
        {
            var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(code, name, description, color);
            contextInfo.Purpose = ContextPurpose.Undefined;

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

        public void LeaveCurrentContextAndStructureInfo()
        {
            _contextInfoContext.LeaveCurrentContext();
            _contextInfoContext.RevertToParentStructureInfo();
        }

        private void SetStructureInfoInContext(IContextInfo contextInfo)
        {
            // The new structure info is created from the context info and the current structure
            // info, and then becomes current. LeaveCurrentContextAndStructureInfo later reverts it
            // to its parent.
            var structureInfo = _garletorFrameworkService.StructureInfo(contextInfo, true, _contextInfoContext.CurrentStructureInfo);
            _contextInfoContext.CurrentStructureInfo = structureInfo;
        }
    }
}
