using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
	internal partial class ImportDefinition : IImportDefinition
	{
	}
}
