/*
 * Contract that finds all chunks of an input text matching a pattern.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
	public interface ITextFinder
	{
		IEnumerable<Chunk> FindAll(string inputText, string pattern);
	}
}
