/*
 * A connection a companion can use, with its id and name.
 */
namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
	public class Connection
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}
}
