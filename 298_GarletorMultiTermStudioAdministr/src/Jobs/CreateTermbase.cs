using System;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.TermBaseDefinition.Interop;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// Creates a termbase on a server: the engine's termbase definition wizard makes its definition, name and
	/// description, and the server creates the termbase from them.
	/// </summary>
	internal class CreateTermbase
	{
		/// <summary>
		/// True when the termbase was created; false when the user left the wizard. Errors (the engine missing, the
		/// server refusing) are shown.
		/// </summary>
		public static bool Create(ServerNode node)
		{
			if (node == null || !node.IsConnected()) return false;
			try
			{
				var wizard = (IMtCommonAccess)new MtTermBaseDefinitionClass();
				wizard.InitConnection(null, string.Empty, et_Processing.ec_NoPerformProcess);
				if (!wizard.ShowWizardIsOK()) return false;
				return node.Connector.Server.CreateTermbase(wizard.GetDefinitionName(), wizard.GetDescription(), wizard.GetObject());
			}
			catch (Exception exception)
			{
				GlobalServices.MessageService.ShowError(exception);
				return false;
			}
		}
	}
}
