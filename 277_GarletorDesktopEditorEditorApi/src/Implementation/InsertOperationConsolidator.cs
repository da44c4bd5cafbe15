using Garletor.FileTypeSupport.Framework.BilingualApi;


namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// Consolidates an insert operation with a another if possible
	/// </summary>
	public class InsertOperationConsolidator : AbstractOperationConsolidator
	{
		private readonly IInsertNodeOperation _subsequentInsert;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="subsequentInsert">The IInsertNodeOperation to compare this one with</param>
		public InsertOperationConsolidator(IInsertNodeOperation subsequentInsert) : base(subsequentInsert)
		{
			// The inserted operation this consolidator compares earlier operations against.
			_subsequentInsert = subsequentInsert;
		}

		#region Visit methods

		/// <summary>
		/// IDeleteNodeOperation visitor method
		/// </summary>
		/// <param name="operation">The IDeleteNodeOperation that was visited</param>
		public override void VisitDeleteNodeOperation(IDeleteNodeOperation operation){}
		/// <summary>
		/// IInsertNodeOperation visitor method
		/// </summary>
		/// <param name="operation">The IInsertNodeOperation that was visited</param>
		public override void VisitInsertNodeOperation(IInsertNodeOperation operation) {}
		/// <summary>
		/// IChangeTextOperation visitor method
		/// </summary>
		/// <param name="operation">The IChangeTextOperation that was visited</param>
		public override void VisitChangeTextOperation(IChangeTextOperation operation){}
		/// <summary>
		/// IChangeGhostStatusOperation visitor method
		/// </summary>
		/// <param name="operation">The IChangeGhostStatusOperation that was visited</param>
		public override void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation){}
		#endregion
	}
}
