namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// What a batch write does with one unit and which of its parts it writes or clears.
	/// </summary>
	internal class ImportParameters
	{
		public ImportType Type { get; set; }

		public bool SourceChanged { get; set; }

		public bool TargetChanged { get; set; }

		public bool WriteContexts { get; set; }

		public bool WriteIdContexts { get; set; }

		public bool WriteAttribs { get; set; }

		public bool DeleteContexts { get; set; }

		public bool DeleteIdContexts { get; set; }

		public bool DeleteAttribs { get; set; }

		/// <summary>
		/// A new unit: everything is written, nothing is cleared.
		/// </summary>
		public static ImportParameters ForAdd()
		{
			return new ImportParameters { Type = ImportType.Add, WriteContexts = true, WriteIdContexts = true, WriteAttribs = true };
		}

		/// <summary>
		/// A changed unit: its parts are cleared and written again; the fuzzy features of a side
		/// only when that side changed.
		/// </summary>
		public static ImportParameters ForUpdate(bool sourceChanged, bool targetChanged)
		{
			return new ImportParameters
			{
				Type = ImportType.Update,
				SourceChanged = sourceChanged,
				TargetChanged = targetChanged,
				WriteContexts = true,
				WriteIdContexts = true,
				WriteAttribs = true,
				DeleteContexts = true,
				DeleteIdContexts = true,
				DeleteAttribs = true
			};
		}
	}
}
