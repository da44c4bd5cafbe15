/*
 * Holds settings for TBX conversion: validation, XDT analysis, concept index and default user.
 */
namespace Garletor.MultiTerm.Convert.Plugins.Tbx
{
	public class TbxOptions
	{
		public bool Validate;

		public string XsdFile;

		public bool AnalyseXdt;

		public string XdtFile;

		public bool CreateConceptIndex;

		public string DefaultUser;
	}
}
