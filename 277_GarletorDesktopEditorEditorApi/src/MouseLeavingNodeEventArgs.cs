namespace Garletor.DesktopEditor.EditorApi
{
	/// <summary>
	/// Inherits EnteringNode, so one instance can report both the node left and the node entered.
	/// </summary>
	public class MouseLeavingNodeEventArgs : MouseEnteringNodeEventArgs
	{
		private IAbstractContentNode _LeavingNode;

		/// <summary>
		/// Constructor
		/// </summary>
		public MouseLeavingNodeEventArgs() { }

		/// <summary>
		/// Gets or sets the node being left, if any.
		/// </summary>
		public IAbstractContentNode LeavingNode
		{
			get { return _LeavingNode; }
			set { _LeavingNode = value; }
		}
	}
}
