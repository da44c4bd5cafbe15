using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Represents an action context.
	/// </summary>
	internal class ActionContext : IActionContext
	{
		/// <summary>
		/// Holds the target site type and ID exactly as given; neither is validated or changed.
		/// </summary>
		private PluginTargetCommandBarSiteType _type;
		private string _id;

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionContext"/> class.
		/// </summary>
		/// <param name="type">The type of the target command bar site.</param>
		/// <param name="id">The ID of the target command bar site.</param>
		public ActionContext(PluginTargetCommandBarSiteType type, string id)
		{
			_type = type;
			_id = id;
		}

		/// <summary>
		/// Gets the type of the target command bar site.
		/// </summary>
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get { return _type; }
		}

		/// <summary>
		/// Gets the ID of the target command bar site.
		/// </summary>
		public string TargetCommandBarSiteId
		{
			get { return _id; }
		}
	}
}
