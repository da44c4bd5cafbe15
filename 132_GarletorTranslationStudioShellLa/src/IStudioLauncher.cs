/*
 * Contract for starting the studio with a set of documents.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ShellLauncher
{
	public interface IStudioLauncher
	{
		void Launch(IEnumerable<string> documents);
	}
}
