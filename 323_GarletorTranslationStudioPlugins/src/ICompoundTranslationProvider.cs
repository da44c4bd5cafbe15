using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Plugins.AnyTM.Interfaces;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	/// <summary>
	/// An AnyTM provider whose wrapped provider holds several language directions, of which its settings choose
	/// those a requested pair is answered from (see <see cref="CompoundLanguageDirection"/>).
	/// </summary>
	public interface ICompoundTranslationProvider : IAnyTMTranslationProvider, ISupportsMultipleLanguageDirections, ISupportsAnyTmSettings
	{
	}
}
