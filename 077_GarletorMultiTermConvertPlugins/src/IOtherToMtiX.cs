using System;
using System.Xml;

namespace Garletor.MultiTerm.Convert.Plugins {
	/// <summary>
	/// Interface for the converter to MTIX plugins.
	/// </summary>
	public interface IOtherToMtiX : IPlugin {

		void Analyse();
		bool PreProcess();
		bool PostProcess();

		XmlDocument Execute();
		XmlDocument CreateTermbaseDefinition();

		/// <summary>
		/// Raised during conversion to report progress as a percentage.
		/// </summary>
		event ActionProgressHandler ActionProgress;
	}
}
