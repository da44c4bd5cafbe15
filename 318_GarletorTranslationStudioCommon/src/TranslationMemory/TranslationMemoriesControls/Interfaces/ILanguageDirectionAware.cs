/*
 * An ICommand that also carries a settable project language direction.
 */
using System.Windows.Input;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces
{
	public interface ILanguageDirectionAware : ICommand
	{
		ILanguageDirection LanguageDirection { get; set; }
	}
}
