/*
 * Plugin contract that takes one XmlDocument entry and returns an XmlDocument.
 */
using System;
using System.Xml;

namespace Garletor.MultiTerm.Convert.Plugins {
	public interface IMtiXToMtiX : IPlugin {

		XmlDocument Execute(XmlDocument xmlEntry);
	}
}
