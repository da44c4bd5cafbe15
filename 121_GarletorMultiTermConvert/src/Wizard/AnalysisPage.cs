/*
 * Runs the analysis step of the conversion through the process host when the user moves forward
 * onto this page. When the user steps back, it flags the page as cancelled and asks the conversion
 * plugin to cancel.
 */
using System;
using System.Runtime.Remoting.Messaging;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Plugins;

namespace Garletor.MultiTerm.Convert.Wizard 
{
	[HelpAttribute(121, "MTConvertWizard_Analyzing")]
	public class AnalysisPage : ProcessPage 
	{
		public AnalysisPage()
		{
			Name = "AnalysisPage";
		}
        
		/// <summary>
		/// Analysis starts only on forward navigation. Cancel(false) clears any cancel request that
		/// OnBack may have set with Cancel(true) on an earlier visit.
		/// </summary>
		public override void ProcessFunc()
		{
		    _Cancelled = false;
			if (!WizardController.Backwards)
			{				
				IPlugin plugin = wizard.Definition.ConversionPlugin;
				plugin.Cancel(false);
				wizard.ProcessHost.Analyse(wizard.Definition);
			}
		}

	  public override bool OnBack()
	  {
	    _Cancelled = true;
	    // The interface is found by its full name, so only plugins that implement IOtherToMtiX are
	    // sent Cancel(true).
	    if (wizard.Definition.ConversionPlugin.GetType().GetInterface("Garletor.MultiTerm.Convert.Plugins.IOtherToMtiX") != null)
	    {
	      IOtherToMtiX converter = (IOtherToMtiX)wizard.Definition.ConversionPlugin;
	      converter.Cancel(true);
	    }
	    return base.OnBack();
	  }

		public override void OnShow()
		{
			base.OnShow ();
			WizardController.EnableButtons(WizardButtons.Back, true);
			WizardController.EnableButtons(WizardButtons.Cancel, true);
			// Coming back with Back starts no analysis here, so the animation stays off.
			if (WizardController.Backwards)
				runAnimation = false;
		}
	}
}
