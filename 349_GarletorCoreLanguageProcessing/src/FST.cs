using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.LanguageProcessing
{
	/// <summary>
	/// The recognizer of one group of date or time patterns (short dates, long dates, short times or long
	/// times), kept as the patterns it is built from.
	/// </summary>
	public class FST
	{
		public FST(IEnumerable<string> patterns)
		{
			Patterns = patterns.ToList();
		}

		public IReadOnlyList<string> Patterns { get; }
	}
}
