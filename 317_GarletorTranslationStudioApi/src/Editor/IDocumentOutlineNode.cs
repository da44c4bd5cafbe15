using Garletor.DesktopEditor.EditorApi;
using System;
using System.Drawing;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents a node in a document outline.
	/// </summary>
	public interface IDocumentOutlineNode
	{
		/// <summary>
		/// Gets the node id.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the node name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the node icon.
		/// </summary>
		Icon Icon { get; }

		/// <summary>
		/// Gets the document this node belongs to.
		/// </summary>
		IDocument Document { get; }

		/// <summary>
		/// Gets the parent node.
		/// </summary>
		IDocumentOutlineNode ParentNode { get; }

		/// <summary>
		/// Gets the child nodes.
		/// </summary>
		DocumentOutlineNodeCollection ChildNodes { get; }

		/// <summary>
		/// Navigates to the location of this node.
		/// </summary>
		void Goto(bool focus);

		/// <summary>
		/// Occurs when a property of this node changes.
		/// </summary>
		event EventHandler PropertyChanged;
	}
}
