/*
 * Registers the advanced display filter plugin's parts with the dependency container: its
 * controller as a singleton view part, that view part's metadata, and four action metadata
 * entries. Only Initialize registers anything; the other two module hooks are empty.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter
{
    [ExcludeFromCodeCoverage]
    public class AdvancedDisplayFilterModule : IModule
    {
        public void Initialize(IContainer container)
        {
            // With the singleton lifestyle, every resolve of the view part collection yields the
            // same controller instance.
            container.AppendDisposableCollection<IViewPart, DisplayFilterController>(Lifestyle.Singleton);
            // The view part registry asks the container for the metadata's view part type: it gets that singleton too.
            container.RegisterDisposable<DisplayFilterController, DisplayFilterController>(Lifestyle.Singleton);
            container.AppendCollection<IViewPartMetadata, DisplayFilterViewPartMetadata>();
            // Each action metadata type is appended to the shared IActionMetaData collection, not
            // registered in place of the others.
            container.AppendCollection<IActionMetaData, FilterSelectionActionMetaData>();
            container.AppendCollection<IActionMetaData, FilterSourceActionMetaData>();
            container.AppendCollection<IActionMetaData, FilterTargetActionMetaData>();
            container.AppendCollection<IActionMetaData, AddCommentActionMetaData>();
        }

        /// <summary>
        /// Neither this hook nor StartServices adds registrations or starts anything.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
