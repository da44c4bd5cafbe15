using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
	/// <summary>
	/// This interface represents the condition for the active translatable standard document.
	/// </summary>
	public interface IActiveTranslatableStandardDocumentCondition : ICondition
	{
		/// <summary>
		/// Gets the active translatable standard document.
		/// </summary>
		ITranslatableDocument ActiveDocument { get; }
	}
}
