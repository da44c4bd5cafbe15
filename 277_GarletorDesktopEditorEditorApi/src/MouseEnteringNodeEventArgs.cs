namespace Garletor.DesktopEditor.EditorApi
{
	/// <summary>
	/// EnteringNode stays null when the mouse enters no node.
	/// </summary>
	public class MouseEnteringNodeEventArgs : EditControlEventArgs
	{
		private IAbstractContentNode _EnteringNode;

		/// <summary>
		/// Constructor
		/// </summary>
		public MouseEnteringNodeEventArgs() { }

		/// <summary>
		/// Gets or sets the node being entered, if any.
		/// </summary>
		public IAbstractContentNode EnteringNode
		{
			get { return _EnteringNode; }
			set { _EnteringNode = value; }
		}
	}
}
