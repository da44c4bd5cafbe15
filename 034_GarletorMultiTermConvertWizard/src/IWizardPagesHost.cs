/*
 * Declares a host exposing a wizard page collection and before/after-show hooks.
 */
using System;

namespace Garletor.MultiTerm.Convert.Wizard
{
	public interface IWizardPagesHost
	{
		WizardPageCollection Pages { get; }
		void OnBeforeShow();
		void OnAfterShow();
	}
}
