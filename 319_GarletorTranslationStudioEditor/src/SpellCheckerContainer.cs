/*
 * Holds a spell checker extension with its plugin attribute and a failure message; ToString shows
 * the attribute name, or empty when there is no attribute.
 */
using Garletor.Core.PluginFramework;
using Garletor.SpellChecking.Api;

namespace Garletor.TranslationStudio.Editor;

public class SpellCheckerContainer
{
	public ISpellCheckerExtension SpellCheckerExtension;

	public ExtensionAttribute ExtensionAttribute;

	public string FailureMessage = "";

	public override string ToString()
	{
		if (ExtensionAttribute == null)
		{
			return "";
		}
		return ExtensionAttribute.Name;
	}
}
