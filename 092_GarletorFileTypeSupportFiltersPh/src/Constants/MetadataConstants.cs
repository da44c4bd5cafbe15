namespace Garletor.FileTypeSupport.Filters.Photoshop.Constants
{
	internal static class MetadataConstants
	{
		/// <summary>
		/// Key for the metadata entry that records which layer an item came from.
		/// </summary>
		public const string LayerIndexMetadataKey = "LayerIndex";

		/// <summary>
		///     Metadata key for symbol characters, which is used when a text is market as
		///     direction to RTL.
		///     This is needed because we need review the structure on export and remove '\n' characters
		///     from the output writer.
		/// </summary>
		public const string SymbolCharacterMetadataKey = "SymbolCharacter";
	}
}
