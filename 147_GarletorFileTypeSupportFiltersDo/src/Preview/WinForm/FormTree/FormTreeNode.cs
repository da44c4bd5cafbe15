using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree
{
	/// <summary>
	/// Node of the <see cref="FormTree"/>
	/// </summary>
	internal class FormTreeNode
	{
		/// <summary>
		/// Create a new node
		/// </summary>
		/// <param name="key">the node key</param>
		public FormTreeNode(string key)
		{
			Key = key;
			Type = ControlTypes.Unknown;
		}

		/// <summary>
		/// Add a child to the node
		/// </summary>
		/// <param name="child">the child to be added</param>
		public void AddChild(FormTreeNode child)
		{
			Children.Add(child);
		}

		/// <summary>
		/// Add a property key-value pair to the node
		/// </summary>
		/// <param name="property">the key of the property to be added</param>
		/// <param name="value">the value of the property</param>
		public void AddProperty(string property, object value)
		{
			// The first value for a property wins, and later duplicates are silently ignored.
			if (!Properties.ContainsKey(property))
			{
				Properties.Add(property, value);
			}
		}

		#region Properties

		/// <summary>
		/// the node key
		/// </summary>
		public string Key { get; }

		/// <summary>
		/// the node type
		/// </summary>
		public ControlTypes Type { get; set; }
		/// <summary>
		/// the segmented text of the node
		/// </summary>
		public IList<(string, string)> SegmentedText { get; set; }
		/// <summary>
		/// the node properties
		/// </summary>
		public IDictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();
		/// <summary>
		/// the children of this node
		/// </summary>
		public IList<FormTreeNode> Children { get; set; } = new List<FormTreeNode>();

		#endregion

		/// <summary>
		/// Returns the hash code for the node
		/// </summary>
		/// <returns>the hash code of the node key</returns>
		public override int GetHashCode()
		{
			// Equality and hashing use Key alone, with an ordinal compare, so two nodes with the
			// same key count as equal in sets and dictionaries.
			return Key.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified node is equal to this instance.
		/// </summary>
		/// <param name="obj">the object to compare to</param>
		/// <returns>True if equal, false otherwiser.</returns>
		public override bool Equals(object obj)
		{
			return obj is FormTreeNode node && Key.Equals(node.Key, StringComparison.Ordinal);
		}
	}
}
