/*
 * Input model contract that extends IBaseDefinition with a default flag and string getters for
 * empty, dummy and schema content.
 */
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.Base
{
	public interface IInputModelDefinition : IBaseDefinition
	{
		bool IsDefault { get; set; }

		string GetEmptyEntry();
		string GetDummyEntry();

		string GetSchema();
	}
}
