/*
 * Declares how context information is built: one method takes a raw context type, and three take a
 * display name for file, group or unit level contexts.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services.ContextProperties
{
    internal interface IContextInfoBuilderService
    {
        IContextInfo BuildContextInfo(string contextType);

        IContextInfo BuildFileContextInfo(string displayName);

        IContextInfo BuildGroupContextInfo(string displayName);

        IContextInfo BuildUnitContextInfo(string displayName);
    }
}
