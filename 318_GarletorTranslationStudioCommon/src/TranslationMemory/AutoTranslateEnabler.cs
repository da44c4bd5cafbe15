/*
 * Reads the providers bound to an UltraDataSource and publishes an aggregator event when the first
 * machine translation provider is about to be added or when none remains.
 */
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinDataSource;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.TranslationMemory.Events;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	internal class AutoTranslateEnabler
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly UltraDataSource _providerList;

		public AutoTranslateEnabler(IEventAggregator eventAggregator, UltraDataSource providerList)
		{
			_eventAggregator = eventAggregator;
			_providerList = providerList;
		}

	    public void SignalIfAutoTranslateShouldBeEnabled(ITranslationProviderItem currentProvider)
	    {
	        // The list is checked without the current provider, so this must be called before that
	        // provider's row is added. Once its row is in the list, the event is never published.
	        if (currentProvider.IsMachineTranslation())
	        {
	            var currentProviders = GetProvidersFromList();
	            if (!currentProviders.Any(t => t.IsMachineTranslation()))
	                _eventAggregator.Publish(new FirstMachineTranslationProviderAddedEvent());
	        }
	    }

	    public void SignalIfNoMachineTranslationProviders()
		{
			var currentProviders = GetProvidersFromList();
			// An empty list counts as having no machine translation provider, so the event is
			// published.
			if (!currentProviders.Any(t => t.IsMachineTranslation()))
				_eventAggregator.Publish(new NoMachineTranslationProvidersEvent());
		}

		private List<ITranslationProviderItem> GetProvidersFromList()
		{
			// Each row's Tag must be a ProjectCascadeEntryItem, and only its main provider is
			// kept, in row order.
			return
				_providerList.Rows.Cast<UltraDataRow>()
					.Select(row => new {row, cascadeEntry = (ProjectCascadeEntryItem) row.Tag})
					.Select(a => a.cascadeEntry.MainTranslationProviderItem)
					.ToList();
		}
	}
}
