/*
 * Base for pages that are not last. Finishing from such a page is routed through OnNext, so it
 * behaves exactly like moving forward.
 */
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
	public abstract class AbstractInternalWizardPage<TWizardData> : AbstractWizardPage<TWizardData> 
		where TWizardData : IWizardData
	{
		protected AbstractInternalWizardPage()
		{
		}

		public override bool OnFinish()
		{
			return OnNext();
		}
	}
}
