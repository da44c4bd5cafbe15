using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree
{
	/// <summary>
	/// Nary-tree representation of a form markup, built from a form resource file.
	/// Contains information about the structure of the form: the controls, their types and important properties.
	/// This representation is easily accesible which optimizes the process of creating the final HTML markup.
	/// </summary>
	internal class FormTree
	{
		private readonly IDictionary<string, FormTreeNode> _controlElements = new Dictionary<string, FormTreeNode>();
		private readonly string _rootKey = "$this";

		/// <summary>
		/// Add a property key-value pair (including type and parent) to a form tree node, as well as the necessary text to be displayed.
		/// </summary>
		/// <param name="nodeKey">the key of the node to which the property should be added</param>
		/// <param name="property">the key of the property to be added</param>
		/// <param name="value">the value of the property to be added</param>
		public void Add(string nodeKey, string property, object value)
		{
			// Nodes can be created before their own entries arrive, for example by a child naming
			// them as its parent. This lookup reuses those placeholders.
			if (!_controlElements.TryGetValue(nodeKey, out FormTreeNode node))
			{
				node = new FormTreeNode(nodeKey);
				_controlElements.Add(nodeKey, node);
			}

			// "Parent", "Type" and text entries are not stored in Properties.
			if (property == "Parent")
			{
				var parentKey = value as string;
				AddToParent(parentKey, node);
				return;
			}

			if (property == "Type")
			{
				SetType(value, node);
				return;
			}

			if (ResxHelpers.IsWinFormText(property) && value is IList<(string, string)> segmentedText)
			{
				SetText(node, property, segmentedText);
				return;
			}

			node.AddProperty(property, value);
		}

		private void AddToParent(string parentKey, FormTreeNode node)
		{
			if (!_controlElements.TryGetValue(parentKey, out FormTreeNode parentNode))
			{
				parentNode = new FormTreeNode(parentKey);
				_controlElements.Add(parentKey, parentNode);
			}

			parentNode.AddChild(node);
		}

		private static void SetType(object value, FormTreeNode node)
		{
			if (value is string typeValue)
			{
				// Only the part before the first comma of an assembly-qualified name is mapped. A
				// type string with no comma makes Substring throw, because IndexOf returns -1.
				node.Type = ControlTypesHelpers.NameToEnumMapping.TryGetValue(typeValue.Substring(0, typeValue.IndexOf(',')), out var enumValue) ?
					enumValue : ControlTypes.Unknown;

				return;
			}

			throw new Exception("type value is not string..should not happen");
		}

		private void SetText(FormTreeNode node, string property, IList<(string value, string type)> segmentedText)
		{
			// Each "Items..." text becomes its own child node, keyed "nodeKey.property", and it
			// shares the owner's Properties dictionary instance.
			if (property.StartsWith("Items", StringComparison.Ordinal))
			{
				var itemNode = new FormTreeNode($"{node.Key}.{property}")
				{
					SegmentedText = segmentedText,
					Properties = node.Properties
				};

				AddToParent(node.Key, itemNode);
			}
			else
			{
				node.SegmentedText = segmentedText;
			}
		}

		/// <summary>
		/// Get the root node of the tree.
		/// </summary>
		/// <returns>the root node</returns>
		public FormTreeNode GetRoot()
		{
			if (_controlElements.TryGetValue(_rootKey, out FormTreeNode formTreeNode))
			{
				return formTreeNode;
			}

			// Null is returned when no "$this" entry was ever added.
			return null;
		}

		/// <summary>
		/// Get the node with the given key.
		/// </summary>
		/// <returns>the node, or null if there is none</returns>
		public FormTreeNode GetNode(string key)
		{
			return _controlElements.TryGetValue(key, out FormTreeNode node) ? node : null;
		}
	}
}
