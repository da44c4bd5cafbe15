using Garletor.Core.Globalization.CultureMetadataManager;

namespace Garletor.Core.Globalization.NumberMetadata
{
	/// <summary>
	/// Gives the number metadata of the languages the culture metadata manager knows.
	/// </summary>
	public class NumberMetadataRegistry
	{
		private readonly ICultureMetadataManager _cultureMetadataManager;

		public NumberMetadataRegistry(ICultureMetadataManager cultureMetadataManager)
		{
			_cultureMetadataManager = cultureMetadataManager;
		}
	}
}
