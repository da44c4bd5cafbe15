// Stand-in for Infragistics' Infragistics.Controls.Description.Description: the base of the descriptions,
// which note the properties set on them.
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class Description
	{
		private readonly HashSet<string> _dirtyProperties = new HashSet<string>();

		/// <summary>Notes that the property was set.</summary>
		protected void MarkDirty(string propertyName) => _dirtyProperties.Add(propertyName);

		/// <summary>Whether the property has been set.</summary>
		public bool IsDirty(string propertyName) => _dirtyProperties.Contains(propertyName);
	}
}
