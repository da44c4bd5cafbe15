/*
 * Records the XML namespace declarations of the shared-strings root element in the file's
 * persistent conversion properties. Only the sst start tag is accepted. Handle asks
 * XmlNamespaceService to build one meta value string from the entity, and stores it under
 * SharedStringsConstants.XmlNamespacesAndPrefixesMetaKey when it is non-empty. The properties
 * object is fetched through the factory delegate only at store time.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
    internal class SharedStringsXmlNamespaceRoute : IRoute<Core.Infrastructure.MarkupReader.Entity>
    {
        #region Fields

        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
	    private readonly XmlNamespaceService _xmlNamespaceService;

        #endregion

        #region Constructors

        public SharedStringsXmlNamespaceRoute(Func<IPersistentFileConversionProperties> persistentPropertiesFactory, XmlNamespaceService xmlNamespaceService)
        {
            _persistentPropertiesFactory = persistentPropertiesFactory;
            _xmlNamespaceService = xmlNamespaceService;
        }

        #endregion

        #region Public Methods

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected because namespace declarations can only appear as attributes
            // on a start tag.
            if (entity.LocalName != "sst" || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var xmlNamespacesAndPrefixes = ExtractNamespacesAndPrefixesMetaValue(entity);
            StoreNamespacesAndPrefixesMetadata(xmlNamespacesAndPrefixes);
        }

	    #endregion

        #region Private Methods

	    private string ExtractNamespacesAndPrefixesMetaValue(Entity entity)
	    {
		    return _xmlNamespaceService.BuildXmlNamespacesAndPrefixesMetaValue(entity);
	    }

	    private void StoreNamespacesAndPrefixesMetadata(string namespacesAndPrefixesMetaValue)
	    {
		    // A null or empty value writes nothing, so any value already stored under the key
		    // stays as it was.
		    if (!string.IsNullOrEmpty(namespacesAndPrefixesMetaValue))
		    {
			    // The cast requires the properties object to also implement IMetaDataContainer;
			    // otherwise it throws InvalidCastException.
			    var metadataContainer = (IMetaDataContainer)_persistentPropertiesFactory();
			    metadataContainer.SetMetaData(SharedStringsConstants.XmlNamespacesAndPrefixesMetaKey, namespacesAndPrefixesMetaValue);
		    }
	    }

	    #endregion
	}
}
