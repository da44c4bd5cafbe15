using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology
{
	/// <summary>
	/// Event raised when terminology providers have changes related to the
	/// index language or display values.
	/// </summary>
	public class HitListUpdateDisplayFieldsEvent
	{
		/// <summary>
		/// Carries the termbases whose index language or display values changed.
		/// </summary>
		public HitListUpdateDisplayFieldsEvent(IEnumerable<ITerminologyProvider> termbases)
		{
			Termbases = termbases;
		}

		public IEnumerable<ITerminologyProvider> Termbases { get; }
	}
}
