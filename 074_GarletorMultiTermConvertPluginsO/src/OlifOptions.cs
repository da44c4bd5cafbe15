/*
 * Holds the conversion option values that OlifDefinition stores as strings and reads back.
 */
namespace Garletor.MultiTerm.Convert.Plugins.Olif {
	using Garletor.MultiTerm.Convert.Builders;

	public class OlifOptions {

		public bool Validate;
		public string XsdFile;
		public bool AnalyseXdt;
		public string XdtFile;
		public bool CreateConceptIndex;
		public string DefaultUser;
	}
}
