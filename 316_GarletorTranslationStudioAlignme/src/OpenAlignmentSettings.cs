namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// The folders the alignment editor's file dialogs open in: the last source and target documents aligned and the
	/// last alignment or retrofit file opened.
	/// </summary>
	internal class OpenAlignmentSettings : IOpenAlignmentSettings
	{
		public string SourceFolder { get; set; }

		public string TargetFolder { get; set; }

		public string GarletorAlignSourceFolder { get; set; }
	}
}
