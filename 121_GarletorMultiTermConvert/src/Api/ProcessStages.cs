using System;

namespace Garletor.MultiTerm.Convert.Api
{
	/// <summary>
	/// The stages of a conversion process.
	/// </summary>
	public enum ProcessStages
	{
		/// <summary>
		/// Analyse runs on its own; Process reports PreProcess, Process, then PostProcess.
		/// </summary>
		Analyse			= 0,
		PreProcess	= 1,
		Process			= 2,
		PostProcess	= 3

	}
}
