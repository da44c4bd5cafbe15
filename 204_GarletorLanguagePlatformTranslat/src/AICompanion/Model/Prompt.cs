/*
 * A prompt a companion can use, with its id and name.
 */
namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
	public class Prompt
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}
}
