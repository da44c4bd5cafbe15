using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
	/// <summary>
	/// Finds the words of a text that begin with the pattern, case ignored: the chunk of each word the pattern matches.
	/// </summary>
	public class PrefixTextFinder : ITextFinder
	{
		public IEnumerable<Chunk> FindAll(string inputText, string pattern)
		{
			if (string.IsNullOrEmpty(inputText) || string.IsNullOrEmpty(pattern))
			{
				yield break;
			}

			for (var i = 0; i + pattern.Length <= inputText.Length; i++)
			{
				if ((i == 0 || !char.IsLetterOrDigit(inputText[i - 1])) &&
				    string.Compare(inputText, i, pattern, 0, pattern.Length, StringComparison.CurrentCultureIgnoreCase) == 0)
				{
					yield return new Chunk(i, pattern.Length);
					i += pattern.Length - 1;
				}
			}
		}
	}
}
