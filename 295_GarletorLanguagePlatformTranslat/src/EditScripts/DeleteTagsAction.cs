using System;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Which tags <see cref="EditActionDeleteTags"/> deletes; text placeholders and locked content give
	/// way to their text equivalent.
	/// </summary>
	[Flags]
	public enum DeleteTagsAction
	{
		DeleteNone = 0,
		DeleteTextPlaceholders = 1,
		DeleteStandaloneTags = 2,
		DeletePairedTags = 4,
		KeepTextPlaceholders = DeleteStandaloneTags | DeletePairedTags,
		DeleteAll = DeleteTextPlaceholders | DeleteStandaloneTags | DeletePairedTags
	}
}
