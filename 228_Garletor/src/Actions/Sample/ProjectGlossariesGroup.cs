/*
 * Declares the glossary ribbon group on the Home tab; each action names this type in its
 * ActionLayout, and the number given there sets its order in the group.
 */
using Garletor.Desktop.IntegrationApi.Interfaces;

using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi;


namespace Garletor.Actions.Sample
{
  // Ribbon group
  [RibbonGroup("ProjectGlossariesGroup", Name = "ProjectGlossariesGroup_Name")]
  
  // Ribbon group layout
  [RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.HomeRibbonTabLocation))]

  class ProjectGlossariesGroup : AbstractRibbonGroup
  {
    public ProjectGlossariesGroup()
    {
    }
  }

}
