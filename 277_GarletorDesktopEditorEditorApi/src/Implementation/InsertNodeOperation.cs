using System;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// A default implementation of the insert subtree operation
	/// </summary>
	public class InsertNodeOperation : IInsertNodeOperation
	{
		private INode _node;
		private readonly string _nodeAsString;

		/// <summary>
		/// The constructor of the class
		/// </summary>
		/// <param name="node">The node added</param>
		public InsertNodeOperation(INode node)
		{
			_node = node;
			// The text is captured at construction so ToString still shows the inserted node after
			// Node is reassigned.
			_nodeAsString = _node.ToString();
		}
		/// <summary>
		/// String serializer
		/// </summary>
		/// <returns>A serialized string of the operation</returns>
		public override string ToString()
		{
			return "Insert '" + _nodeAsString + "'";
		}
		/// <summary>
		/// Node property
		/// </summary>
		public INode Node
		{
			get { return _node; }
			set { _node = value; }
		}
		#region IAbstractEditOperation Members
		/// <summary>
		/// Applies the visitor pattern to the node being visited
		/// </summary>
		/// <param name="visitor">The visitor visiting this node</param>
		public void AcceptVisitor(IEditOperationVisitor visitor)
		{
			// Dispatches to the insert handler of the visitor.
			visitor.VisitInsertNodeOperation(this);
		}
		#endregion
	}
}
