using System.Collections.Generic;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// Used to consolidate a collection of operations into more useful ones.
	/// </summary>
	public class EditOperationConsolidatorVisitor : IEditOperationVisitor
	{
		/// <summary>
		/// Every visit merges its operation into this list, so the list reflects all operations
		/// visited so far in order.
		/// </summary>
		private List<IAbstractEditOperation> _consolidatedOperations = new List<IAbstractEditOperation>();

		public EditOperationConsolidatorVisitor()
		{
		}

		/// <summary>
		/// Gets the list of operations consolidated so far
		/// </summary>
		/// <value>The list of consolidated operations</value>
		public List<IAbstractEditOperation> ConsolidatedOperations
		{
			get { return _consolidatedOperations; }
			// Assigning a new list replaces the target of all later merges.
			set { _consolidatedOperations = value; }
		}

		#region IEditOperationVisitor Members

		/// <summary>
		/// Called when a delete node operation is being visited
		/// </summary>
		/// <param name="operation">The operation being visited</param>
		public void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
		{
			// Each visit builds a one-shot consolidator around the new operation and lets it merge
			// against the list built so far.
			DeleteOperationConsolidator delCons = new DeleteOperationConsolidator(operation);
			delCons.ApplyTo(_consolidatedOperations);
		}

		/// <summary>
		/// Called when a insert node operation is being visited
		/// </summary>
		/// <param name="operation">The operation being visited</param>
		public void VisitInsertNodeOperation(IInsertNodeOperation operation)
		{
			InsertOperationConsolidator insertCons = new InsertOperationConsolidator(operation);
			insertCons.ApplyTo(_consolidatedOperations);
		}

		/// <summary>
		/// Called when a change text operation is being visited
		/// </summary>
		/// <param name="operation">The operation being visited</param>
		public void VisitChangeTextOperation(IChangeTextOperation operation)
		{
			ChangeTextConsolidator chTextCons = new ChangeTextConsolidator(operation);
			chTextCons.ApplyTo(_consolidatedOperations);
		}

		/// <summary>
		/// Called when a change ghost status operation is being visited
		/// </summary>
		/// <param name="operation">The operation being visited</param>
		public void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
		{
			ChangeGhostStatusConsolidator chGhostCons = new ChangeGhostStatusConsolidator(operation);
			chGhostCons.ApplyTo(_consolidatedOperations);
		}

		#endregion
	}
}
