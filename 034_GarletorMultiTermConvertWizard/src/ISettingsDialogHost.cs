/*
 * Declares one parameterless method, ShowSettingsDialog, that a host implements.
 */
using System;

namespace Garletor.MultiTerm.Convert.Wizard
{
	public interface ISettingsDialogHost
	{
		void ShowSettingsDialog();
	}
}
