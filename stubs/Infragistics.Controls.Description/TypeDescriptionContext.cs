// Stand-in for Infragistics' Infragistics.Controls.TypeDescriptionContext: the registry the description
// modules fill, holding each description type's metadata and the constructor that makes its description.
using System;
using System.Collections.Generic;
using Infragistics.Controls.Description;

namespace Infragistics.Controls
{
	public class TypeDescriptionContext
	{
		private readonly Dictionary<string, Dictionary<string, string>> _metadata = new Dictionary<string, Dictionary<string, string>>();
		private readonly Dictionary<string, Func<Description.Description>> _constructors = new Dictionary<string, Func<Description.Description>>();
		private readonly HashSet<Dictionary<string, string>> _seen = new HashSet<Dictionary<string, string>>();

		/// <summary>Whether the metadata dictionary has been marked seen in this context.</summary>
		public bool HasMetadata(Dictionary<string, string> metadata) => _seen.Contains(metadata);

		public void MarkSeen(Dictionary<string, string> metadata) => _seen.Add(metadata);

		/// <summary>Registers the metadata of a description type; a later registration of the type replaces it.</summary>
		public void Register(string type, Dictionary<string, string> metadata) => _metadata[type] = metadata;

		public void RegisterDescriptionConstructor(string type, Func<Description.Description> constructor) => _constructors[type] = constructor;
	}
}
