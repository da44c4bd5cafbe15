// Stand-in for Infragistics' Infragistics.Shared.ResourceCustomizer: texts a control shows, replaced by name.
using System.Collections.Generic;

namespace Infragistics.Shared
{
	public class ResourceCustomizer
	{
		private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

		public void SetCustomizedString(string name, string value) => _strings[name] = value;

		/// <summary>The replacement text for the name; null when none is set.</summary>
		public string GetCustomizedString(string name) => _strings.TryGetValue(name, out var value) ? value : null;

		public void ResetCustomizedString(string name) => _strings.Remove(name);

		public void ResetAllCustomizedStrings() => _strings.Clear();
	}
}
