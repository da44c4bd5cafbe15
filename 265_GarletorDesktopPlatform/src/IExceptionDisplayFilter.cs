using Garletor.ComponentModel;
using System;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Extension point for classifying and displaying user messages based exceptions
    /// </summary>
    [ExtensionPoint("Garletor.Desktop.Platform.ExceptionDisplayFilters.ExceptionDisplayFiltersExtensionPoint", 
        DisplayName = "Garletor.Desktop.Platform.ExceptionDisplayFilters.ExceptionDisplayFiltersExtensionPoint_DisplayName",
        Description = "Garletor.Desktop.Platform.ExceptionDisplayFilters.ExceptionDisplayFiltersExtensionPoint_Description")]    
    [ExtensionPointContract]
    public interface IExceptionDisplayFilter
    {
        /// <summary>
        /// Inspects the given exception and determines if we want to display useful UI or not
        /// </summary>
        ExceptionDisplayInfo GetExceptionInfo(Exception ex);
    }
}
