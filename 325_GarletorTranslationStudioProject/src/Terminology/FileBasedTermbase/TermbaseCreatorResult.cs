/*
 * Holds a termbase name and path, both set only in the constructor and read-only from outside.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Terminology.FileBasedTermbase
{
	internal class TermbaseCreatorResult
	{
		public string TermbaseName { get; private set; }

		public string TermbasePath { get; private set; }

		public TermbaseCreatorResult(string termbaseName, string termbasePath)
		{
			TermbaseName = termbaseName;
			TermbasePath = termbasePath;
		}
	}
}
