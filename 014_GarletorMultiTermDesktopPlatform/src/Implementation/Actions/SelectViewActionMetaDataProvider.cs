/*
 * Builds, once at construction, one dynamic-action metadata entry for each registered view
 * descriptor and returns the same array on every request. Each entry carries the view's id, name
 * and description, targets the window command bar, belongs to the window category and, when the
 * view defines a shortcut, gets it as its default.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    [DynamicActionMetaDataProvider(Id = "SelectViewActionsMetaData",
                                   Name = "SelectViewActionsMetaData",
                                   Description = "SelectViewActionsMetaData")]
    class SelectViewActionMetaDataProvider : IDynamicActionMetaDataProvider
    {
        IDynamicActionMetaData[] _metaData;

        public SelectViewActionMetaDataProvider()
        {
            ViewDescriptor[] viewDescriptors = ViewRegistry.ViewDescriptors;
            // The array has one slot for each descriptor, and slot i holds the metadata for
            // descriptor i, so the order follows the view registry.
            _metaData = new IDynamicActionMetaData[viewDescriptors.Length];
            for (int i = 0; i < _metaData.Length; i++)
            {
                ViewDescriptor viewDescriptor = viewDescriptors[i];

                //create the attribute
                DynamicActionAttribute daa =
                    new DynamicActionAttribute(viewDescriptor.Id,
                                               viewDescriptor.Name,
                                               viewDescriptor.Description,
                                               PluginTargetCommandBarSiteType.Window);
                // Category gets the value of StringResources.Category_Window here, not the
                // resource key used by the attributed actions.
                daa.Category = StringResources.Category_Window;

                DynamicActionMetaData dynamicActionMetaData = new DynamicActionMetaData(daa);

                //set the shortcuts
                if (viewDescriptor.Shortcut != Keys.None)
                {
                    dynamicActionMetaData.SetDefaultShortcuts(viewDescriptor.Shortcut);
                }

                // set the meta data
                _metaData[i] = dynamicActionMetaData;
            }
        }

        public IDynamicActionMetaData[] GetMetaData()
        {
            // This is the cached array itself, not a copy, so callers see the same entries.
            return _metaData;
        }
    }
}
