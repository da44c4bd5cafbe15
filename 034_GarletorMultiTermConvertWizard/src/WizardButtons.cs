using System;

namespace Garletor.MultiTerm.Convert.Wizard
{
    /// <summary>
    /// Enumeration of all wizard page buttons.
    /// </summary>
	public enum WizardButtons
	{
		/// <summary>
		/// Single-bit values combine as masks. AllWithNext is 27, AllWithFinish 30, All 31.
		/// </summary>
		None = 0,
		Next = 1,
		Back = 2,
		Finish = 4,
		Cancel = 8,
		Help = 16,
		AllWithFinish = Back | Cancel | Finish | Help,
		AllWithNext = Next | Back | Cancel | Help,
		All = Next | Back | Cancel | Finish | Help
	}
}
