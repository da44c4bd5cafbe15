/*
 * Turns a context type, or a set of context data, into framework context info through the
 * framework service. A type found in the standard context table gets that entry's name, code,
 * description and colour copied onto it. Any other type is created from the type alone, and custom
 * data is passed to the framework field by field.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Builds the context information of sub-paragraphs: of a context type the framework knows
    /// (which shows it with its own name, code and colour), or of one the filter describes itself.
    /// </summary>
    internal class ContextInformationBuilderService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public ContextInformationBuilderService(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual IContextInfo BuildContextInfoForAlreadyDefinedContextType(string contextType)
        {
            // The lookup uses the shared StandardContextData table, so a type added to it at run
            // time is found here too. A type that is not in the table still yields context info,
            // with only what the framework gives for that type.
            return StandardContextData.TryGetValue(contextType, out var contextData)
                ? CreateContextInformation(contextType, contextData)
                : _garletorFrameworkService.CreateContextInfo(contextType);
        }

        public virtual IContextInfo CreateCustomContextInformation(ContextData contextData)
        {
            return _garletorFrameworkService.CreateCustomContextInfo(contextData.Code, contextData.Name, contextData.Description, contextData.Color);
        }

        private IContextInfo CreateContextInformation(string contextType, ContextData contextData)
        {
            // Creating the info by type first keeps its context type, and the four display fields
            // are then overwritten from the table entry.
            var contextInfo = _garletorFrameworkService.CreateContextInfo(contextType);
            contextInfo.DisplayName = contextData.Name;
            contextInfo.DisplayCode = contextData.Code;
            contextInfo.Description = contextData.Description;
            contextInfo.DisplayColor = contextData.Color;
            return contextInfo;
        }
    }
}
