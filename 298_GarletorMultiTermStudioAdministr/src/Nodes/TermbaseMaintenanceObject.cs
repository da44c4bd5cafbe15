namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>
	/// What the administrator may do to a termbase for its upkeep (copy, process): its status as the tree knows it.
	/// </summary>
	public class TermbaseMaintenanceObject
	{
		private readonly TermbaseNode _Node;

		public TermbaseMaintenanceObject(TermbaseNode node)
		{
			_Node = node;
		}

		public TermbaseMaintenanceStatus Status
		{
			get { return new TermbaseMaintenanceStatus(_Node.IsStarted, _Node.IsUpgradeNeeded, _Node.IsRemoved); }
		}
	}

	public class TermbaseMaintenanceStatus
	{
		public TermbaseMaintenanceStatus(bool isStarted, bool isUpgradeNeeded, bool isUnavailable)
		{
			IsStarted = isStarted;
			IsUpgradeNeeded = isUpgradeNeeded;
			IsUnavailable = isUnavailable;
		}

		/// <summary>Published to its users.</summary>
		public bool IsStarted { get; }

		/// <summary>Made by an older version of the server and not yet brought up to date.</summary>
		public bool IsUpgradeNeeded { get; }

		/// <summary>Removed from the server.</summary>
		public bool IsUnavailable { get; }
	}
}
