/*
 * Base for the last page of a wizard. It always reports CanNext as false and throws if OnNext is
 * called anyway.
 */
using System;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
	public abstract class AbstractFinalWizardPage<TWizardData> : AbstractWizardPage<TWizardData> 
		where TWizardData : IWizardData
	{
		protected AbstractFinalWizardPage()
		{
		}

		public override bool OnNext()
		{
			throw new InvalidOperationException("Cannot go next on a final wizard page.");
		}

		public override bool CanNext 
		{
			get { return false; }
			// The setter still stores the value in the base class, but the getter ignores it, so
			// assignments have no visible effect here.
			set { base.CanNext = value; }
		}
	}
}
