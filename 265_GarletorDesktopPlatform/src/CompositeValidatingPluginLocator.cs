/*
 * Merges several validating plugin locators into one, so callers see a single set of descriptors.
 * Each property and GetPluginDescriptors builds a fresh list on every call. It does this by asking
 * every inner locator in list order and joining their results, with no de-duplication. Dispose
 * passes disposal on to every inner locator.
 */
using System;
using System.Collections.Generic;

using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform
{
	internal class CompositeValidatingPluginLocator : IValidatingPluginLocator
	{
		public CompositeValidatingPluginLocator(IList<IValidatingPluginLocator> validatingPluginLocators)
		{
			_pluginLocators = validatingPluginLocators;
		}

		public List<IPluginDescriptor> ValidatedDescriptors
		{
			get
			{
				List<IPluginDescriptor> descriptors = new List<IPluginDescriptor>();

				// Results keep the order of the constructor's list, and a descriptor returned by
				// two locators appears twice.
				foreach (IValidatingPluginLocator locator in _pluginLocators)
				{
					descriptors.AddRange(locator.ValidatedDescriptors);								
				}
				
				return descriptors;
			}
		}

		public List<IPluginDescriptor> InvalidDescriptors
		{
			get
			{
				List<IPluginDescriptor> descriptors = new List<IPluginDescriptor>();

				foreach (IValidatingPluginLocator locator in _pluginLocators)
				{
					descriptors.AddRange(locator.InvalidDescriptors);
				}

				return descriptors;
			}
		}

		public void Dispose()
		{
			if (_pluginLocators != null)
			{
				foreach (IValidatingPluginLocator locator in _pluginLocators)
				{
					locator.Dispose();
				}
				// Clearing the reference makes a repeated Dispose call skip the loop, so the inner
				// locators are disposed only once.
				_pluginLocators = null;
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Gets the plugin descriptors.
		/// </summary>
		/// <returns></returns>
		public IPluginDescriptor[] GetPluginDescriptors()
		{
			List<IPluginDescriptor> all = new List<IPluginDescriptor>();
			foreach (IValidatingPluginLocator p in _pluginLocators)
			{
				all.AddRange(p.GetPluginDescriptors());
			}
			return all.ToArray();
		}

		private IList<IValidatingPluginLocator> _pluginLocators;
	}
}
