using System.Windows.Input;
using Garletor.Platform.UI.Command;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure
{
	/// <summary>
	/// Represents the command aggregator for the login interface.
	/// </summary>
	public struct AccountsLoginCommandAggregator
	{
		/// <summary>
		/// Gets or sets the sign out command.
		/// </summary>
		public ICommand CommandSignOut { get; set; }

		/// <summary>
		/// Gets or sets the extra auth command.
		/// </summary>
		public ICommand CommandExtraAuth { get; set; }
	}
}
