/*
 * Enables the action only when at least one selected project lists a termbase whose runtime type
 * is exactly LocalTermbase. Executing it wraps ProjectTermbaseGenerator's Generate call, which
 * receives the same Controller, between StartBusy and StopBusy.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;

using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using Garletor.MultiTerm.Tools.GlossaryPlugin.ProjectTermbase;
using Garletor.ProjectAutomation.FileBased;
using Garletor.ProjectAutomation.Core;

namespace Garletor.Actions.Sample
{
    public class ProjectTermbaseAction : GlossaryGenericGcAction
    {
        public override bool CanEnable()
        {
            var ftc = Controller.SelectedProjects;
            int nLocal = 0;
            foreach(var project in ftc)
            {
                var termBaseCfg = project.GetTermbaseConfiguration();
                foreach(var tb in termBaseCfg.Termbases)  
                {
                    // An exact type comparison, so a subclass of LocalTermbase is not counted.
                    if(tb.GetType()==typeof(LocalTermbase))
                        nLocal++;
                }
            }
            // The count runs over every selected project, so one local termbase anywhere is
            // enough. With no projects selected it stays 0.
            return nLocal>0;
        }

        protected override void Execute()
        {
            StartBusy();
            try
            {
                new ProjectTermbaseGenerator().Generate(this.Controller);
            }
            finally
            {
                // Runs even if Generate throws, so the busy state is always cleared.
                StopBusy();
            }
        }
    }
}
