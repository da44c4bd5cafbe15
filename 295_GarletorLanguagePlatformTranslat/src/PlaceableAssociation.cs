namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A placeable of the searched segment and the placeable of the memory unit that stands in its place.
	/// </summary>
	public class PlaceableAssociation
	{
		public PlaceableAssociation(Placeable document, Placeable memory)
		{
			Document = document;
			Memory = memory;
		}

		public Placeable Document { get; }

		public Placeable Memory { get; }
	}
}
