using System.Collections.Generic;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// Base of the consolidators that merge one new edit operation into the list of operations
	/// recorded before it: the list is visited, the operations the subclass marks in
	/// <see cref="OperationsToRemove"/> are taken out, and the new operation is appended unless the
	/// subclass cleared <see cref="AddThisOperationToList"/>.
	/// </summary>
	public abstract class AbstractOperationConsolidator : IEditOperationVisitor
	{
		private readonly IAbstractEditOperation _operation;
		private readonly List<IAbstractEditOperation> _operationsToRemove = new List<IAbstractEditOperation>();

		protected AbstractOperationConsolidator(IAbstractEditOperation operation)
		{
			_operation = operation;
			AddThisOperationToList = true;
		}

		/// <summary>
		/// Earlier operations that the new operation makes redundant.
		/// </summary>
		protected List<IAbstractEditOperation> OperationsToRemove
		{
			get { return _operationsToRemove; }
		}

		/// <summary>
		/// Whether the new operation is appended to the list; true unless a subclass decides it
		/// cancels out or is covered by an earlier one.
		/// </summary>
		protected bool AddThisOperationToList { get; set; }

		/// <summary>
		/// Merges the new operation into <paramref name="operations"/>.
		/// </summary>
		public void ApplyTo(List<IAbstractEditOperation> operations)
		{
			foreach (IAbstractEditOperation operation in operations)
			{
				operation.AcceptVisitor(this);
			}
			foreach (IAbstractEditOperation operation in _operationsToRemove)
			{
				operations.Remove(operation);
			}
			if (AddThisOperationToList)
			{
				operations.Add(_operation);
			}
		}

		/// <summary>
		/// True when <paramref name="parent"/> is an ancestor of <paramref name="node"/>.
		/// </summary>
		protected static bool IsParentNode(IAbstractNode node, IAbstractNode parent)
		{
			if (node == null || parent == null)
			{
				return false;
			}
			for (IAbstractContainerNode ancestor = node.Parent; ancestor != null; ancestor = ancestor.Parent)
			{
				if (ancestor == parent)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when <paramref name="node"/> is <paramref name="parent"/> or lies inside it.
		/// </summary>
		protected static bool IsSameOrParentNode(IAbstractNode node, IAbstractNode parent)
		{
			return node != null && (node == parent || IsParentNode(node, parent));
		}

		public abstract void VisitDeleteNodeOperation(IDeleteNodeOperation operation);

		public abstract void VisitInsertNodeOperation(IInsertNodeOperation operation);

		public abstract void VisitChangeTextOperation(IChangeTextOperation operation);

		public abstract void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation);
	}
}
