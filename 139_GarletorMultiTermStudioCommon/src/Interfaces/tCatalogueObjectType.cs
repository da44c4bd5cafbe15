namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Represents the various types of objects managed by Catalog.
	/// </summary>
	public enum tCatalogueObjectType
	{
		/// <summary>
		/// Values are implicit from zero, so reordering members changes their stored numbers.
		/// </summary>
		Definition,
		Layout,
		Filter,
		InputModel,
		Import,
		Export,
		Termbase,

		// The catalogue's other nodes: no selection, the parts of a termbase definition, and the termbase information.
		Type_None,
		TermbaseType,
		IndexLanguage,
		StructureGroup,
		StructureField,
		ListGroup,
		ListField,
		ClassicView,
		INFO,

		// The same types under the names the editor and the catalogue use (a folder of the catalogue tree and the
		// objects in it have the same type).
		TERMBASE = Termbase,
		tcotTermbase = Termbase,
		Termbases = Termbase,
		DEFINITION = Definition,
		DEFINITIONS = Definition,
		TermbaseDefinition = Definition,
		tcotLanguageDefinition = Definition,
		LAYOUT = Layout,
		LAYOUTS = Layout,
		Layouts = Layout,
		COT_LAYOUT = Layout,
		FILTER = Filter,
		FILTERS = Filter,
		Filters = Filter,
		DefFilter = Filter,
		cotFilter = Filter,
		gtcotFilter = Filter,
		INPUT_MODEL = InputModel,
		INPUTMODELS = InputModel,
		InputModels = InputModel,
		INPUTMODEL = InputModel,
		DefInputModel = InputModel,
		IMPORT_DEFINITION = Import,
		IMPORTS = Import,
		MonolingualImport = Import,
		EXPORT_DEFINITION = Export,
		EXPORTS = Export,
		EXPORTDEFINITION = Export,
		ExportDefinition = Export,
		MonolingualExport = Export
	}
}
