/*
 * Saves the current catalogue object under a name chosen by object type. Language definitions and
 * termbases derive the name from the termbase name, and every other type uses the first selected
 * object's name. The handler comes from the factory for the current type, and Unlocked is false
 * during the save and restored in finally.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Catalogue.Conditions;
using Garletor.MultiTerm.Studio.Catalogue.ObjectTypes;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Actions
{
    /// <summary>
    /// Ctrl+Alt+S; enabled by CanSaveCondition.
    /// </summary>
    [ShortcutAttribute(Keys.S | Keys.Control | Keys.Alt)]
    [StaticAction(Id = "MultiTerm.Studio.CatalogueSaveAction", Category = "Category_Catalogue",
        Name = "Catalogue_Save_Name", Description = "Catalogue_Save_Description",
        Icon = "save_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView", Size = ActionSize.Large)]
    [Condition(typeof(CanSaveCondition), ConditionResult.Enable)]
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTActionsRibbonGroup")]
    class CatalogueSaveAction : GenericCatalogueAction
    {
        public override void Execute()
        {
            _CatalogueService.Unlocked = false;
            try
            {
                var catalogueObject = CatalogueObjectFactory.FromId(_CatalogueService.CurrentType);
                switch (_CatalogueService.CurrentType)
                {
                    case tCatalogueObjectType.tcotLanguageDefinition:
                        // Joins the localised "DefinitionFor" string and the termbase name with
                        // one space; for a termbase named Medical, the name is that string
                        // followed by " Medical".
                        var name = ResourceLibrary.GetString("DefinitionFor") + " " +
                                   _CatalogueService.CurrentTermbase.Information.Name;
                        Save(catalogueObject, name);
                        break;
                    case tCatalogueObjectType.tcotTermbase:
                        Save(catalogueObject, _CatalogueService.CurrentTermbase.Information.Name);
                        break;                    
                    default:
                        // Uses only the first selected object, so the selection must hold at least
                        // one item; an empty list throws before Save is reached.
                        Save(catalogueObject, _CatalogueService.CurrentObjects[0].Name);
                        break;
                }
            }
            finally
            {
                _CatalogueService.Unlocked = true;
            }
        }

        /// <summary>
        /// Hands the current termbase, read at this point, and the computed name to the handler's
        /// Save.
        /// </summary>
        private void Save(ICatalogueObject catalogueObject, string name)
        {
            catalogueObject.Save(_CatalogueService.CurrentTermbase, name);
        }
    }
}
