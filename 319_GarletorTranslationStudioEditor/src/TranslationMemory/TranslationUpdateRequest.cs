using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// Asks the document's translation provider to add segments' translations to the memories of its update cascade.
	/// </summary>
	internal class TranslationUpdateRequest : ITranslationUpdateRequest
	{
		public ITranslatableDocument TranslatableDocument { get; set; }

		public ITranslationUpdateSegment[] DocumentSegments { get; set; }

		public bool AddAsNewTranslation { get; set; }

		public bool DocumentUpdate { get; set; }

		/// <summary>
		/// The user the new units are created by.
		/// </summary>
		public string DefaultTranslationUnitUserId { get; set; }
	}
}
