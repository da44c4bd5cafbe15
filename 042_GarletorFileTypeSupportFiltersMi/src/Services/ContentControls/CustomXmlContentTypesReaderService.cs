/*
 * Fills the Custom XML context with the relative paths of the item-properties files listed in the
 * content types. The content types context supplies the paths, which are then registered on the
 * Custom XML context. A guard makes the load happen once, so later calls leave the first
 * registered set unchanged. The reader holds no state of its own and works only through the two
 * injected contexts.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    /// <summary>
    /// Service that reads the [Content_Types].xml in order to fill the context with some necessary values, then can
    /// restore the Custom XML items
    /// </summary>
    internal class CustomXmlContentTypesReaderService
    {
        private readonly CustomXmlContext _customXmlContext;
        private readonly ContentTypesContext _contentTypesContext;

        public CustomXmlContentTypesReaderService(ContentTypesContext contentTypesContext, CustomXmlContext customXmlContext)
		{
            _contentTypesContext = contentTypesContext;
            _customXmlContext = customXmlContext;
        }

        public virtual void LoadCustomXmlItemPropsRelativeFilePaths()
        {
            // Once paths are registered, every later call returns at once, so the content types
            // context is not read again.
            if (_customXmlContext.AreCustomXmlItemPropsRelativeFilePathsRegistered())
            {
                return;
            }

            // The paths are registered as returned, with no filtering.
            var relativeFilePaths = _contentTypesContext.GetCustomXmlItemPropsFilesRelativePaths();
            _customXmlContext.RegisterCustomXmlItemPropsRelativeFilePaths(relativeFilePaths);
        }
    }
}
