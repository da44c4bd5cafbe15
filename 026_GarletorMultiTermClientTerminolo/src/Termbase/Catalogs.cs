/*
 * Gives access to a termbase's export, import and input-model definitions through a provider, and
 * refuses every request while the provider is not initialized. Each list is fetched once as
 * catalog XML for its object type, with descriptions included. It is then parsed by the matching
 * definition class against the provider's Termbase and cached in a field, and later calls return
 * that same instance. The internal GetCatalogXml overloads pass an object id or catalog object
 * straight to the provider without caching.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TerminologyProvider.Exceptions;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
	public class Catalogs
	{
		#region Fields

		private readonly AbstractMultiTermTerminologyProvider _provider;

        private List<IExportDefinition> _exportDefinitions;
        private List<IImportDefinition> _importDefinitions;
        private List<IInputModelDefinition> _inputModelDefinitions;

		#endregion Members

		public Catalogs(AbstractMultiTermTerminologyProvider provider)
		{
			_provider = provider;
		}

		#region Public Methods

        /// <summary>
        /// Gets all export definitions.
        /// </summary>
        /// <returns>Return a list with the export definitions.</returns>
        public IList<IExportDefinition> GetExportDefinitions()
		{
			// The check runs before the cache is consulted, so even a cached list is returned only
			// while the provider reports IsInitialized; the exception carries the provider's Name.
			if (!_provider.IsInitialized)
				throw new TermbaseNotInitializedException(_provider.Name);

            // Built on first request and never cleared, so this instance keeps returning the
            // definitions read at that time.
            if (_exportDefinitions == null)
                _exportDefinitions = CreateTermbaseExportDefinitions();

            // The cached List itself is returned, so any change a caller makes to it is seen by
            // every later caller.
            return _exportDefinitions;
		}

        /// <summary>
        /// Gets all import definitions.
        /// </summary>
        /// <returns>Return a list with the import definitions.</returns>
        public IList<IImportDefinition> GetImportDefinitions()
		{
			if (!_provider.IsInitialized)
				throw new TermbaseNotInitializedException(_provider.Name);

            if (_importDefinitions == null)
                _importDefinitions = CreateTermbaseImportDefinitions();

            return _importDefinitions;
		}

        /// <summary>
        /// Gets all input model definitions.
        /// </summary>
        /// <returns>Return a list with the input model definitions.</returns>
        public IList<IInputModelDefinition> GetInputModelDefinitions()
		{
			if (!_provider.IsInitialized)
				throw new TermbaseNotInitializedException(_provider.Name);

            if (_inputModelDefinitions == null)
                _inputModelDefinitions = CreateTermbaseInputModelDefinitions();

            return _inputModelDefinitions;
		}

		#endregion Methods

		#region Private Methods

        internal string GetCatalogXml(int objectId)
        {
            return _provider.GetCatalogXml(_provider.Termbase, objectId);
        }

		internal string GetCatalogXml(CatalogObjects catalogObject)
		{
			return _provider.GetCatalogXml(_provider.Termbase, catalogObject);
		}

        private string GetCatalogXmlForType(CatalogObjects catalogObject, bool includeDescription)
        {
            return _provider.GetCatalogXmlForType(_provider.Termbase, catalogObject, includeDescription);
        }

		private List<IExportDefinition> CreateTermbaseExportDefinitions()
		{
			// The true argument asks the provider to include descriptions in the catalog XML
			// before ExportDefinition.FromXml turns it into definition objects.
			string exp_xml = GetCatalogXmlForType(CatalogObjects.TERMBASE_EXPORT_DEFINITION, true);

			return ExportDefinition.FromXml(_provider.Termbase, exp_xml);
		}

		private List<IImportDefinition> CreateTermbaseImportDefinitions()
		{
            string imp_xml = GetCatalogXmlForType(CatalogObjects.TERMBASE_IMPORT_DEFINITION, true);

            return ImportDefinition.FromXml(_provider.Termbase, imp_xml);
		}

		private List<IInputModelDefinition> CreateTermbaseInputModelDefinitions()
		{
            string inpmod_xml = GetCatalogXmlForType(CatalogObjects.TERMBASE_INPUTMODEL_DEFINITION, true);

            return InputModelDefinition.FromXml(_provider.Termbase, inpmod_xml);
		}
		#endregion Methods
	}
}
