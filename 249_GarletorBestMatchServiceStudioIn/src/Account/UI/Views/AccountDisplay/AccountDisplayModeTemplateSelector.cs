/*
 * Picks the DataTemplate for a LoginAccountViewModel from its DisplayMode, choosing among three
 * templates that are assigned as properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountDisplay
{
    public class AccountDisplayModeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AccountSelectionTemplate { get; set; }

        public DataTemplate NoAccountTemplate { get; set; }
        public DataTemplate WorkOfflineTemplate { get; set; }

        /// <summary>
        /// Returns the matching property as it was set, which is null if it was never assigned. Any
        /// other item type, or a mode not listed, gets a new empty DataTemplate.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is LoginAccountViewModel accountViewModel)
            {
                switch (accountViewModel.DisplayMode)
                {
                    case AccountDisplayMode.AccountSelection:
                        return AccountSelectionTemplate;
                    case AccountDisplayMode.NoAccount:
                        return NoAccountTemplate;
                    case AccountDisplayMode.WorkOffline:
                        return WorkOfflineTemplate;
                }
            }

            return new DataTemplate();
        }
    }
}
