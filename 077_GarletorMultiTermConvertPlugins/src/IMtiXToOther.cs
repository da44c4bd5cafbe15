/*
 * Plugin contract that takes an XmlDocument entry and returns nothing.
 */
using System;
using System.Xml;

namespace Garletor.MultiTerm.Convert.Plugins {
	public interface IMtiXToOther : IPlugin {
		void Execute(XmlDocument xmlEntry);
	}
}
