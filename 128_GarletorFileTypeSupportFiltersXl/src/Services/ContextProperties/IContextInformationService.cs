/*
 * The Enter methods open a file, group or unit context, and LeaveCurrentContext closes whichever
 * context is current; a unit can be entered with or without a display name.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Services.ContextProperties
{
    internal interface IContextInformationService
    {
        void EnterUnitContext(string displayName);

        void EnterUnitContext();

        void EnterFileContext(string displayName);

        void EnterGroupContext(string displayName);

        void LeaveCurrentContext();
    }
}
