/*
 * Splits the descriptors of an inner locator into valid and invalid lists, judged by
 * PluginModelReader.IsValidManifest. Both list properties and GetPluginDescriptors go through
 * Validate. Validate fills both lists on the first access and then returns the cached lists, so
 * descriptors the inner locator would return later are not seen. Dispose passes disposal on to the
 * inner locator when it is disposable.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Validates the plug-ins delivered with the product, found by an inner locator: a plug-in is
    /// valid when its manifest reads as a plug-in manifest. Validation runs once, on first use.
    /// </summary>
    public class ValidatingSystemPluginLocator : IValidatingPluginLocator
    {
        private readonly IPluginLocator _innerLocator;
        private List<IPluginDescriptor> _validatedDescriptors;
        private List<IPluginDescriptor> _invalidDescriptors;

        public ValidatingSystemPluginLocator(IPluginLocator innerLocator)
        {
            _innerLocator = innerLocator;
        }

        public List<IPluginDescriptor> ValidatedDescriptors
        {
            get
            {
                Validate();
                return _validatedDescriptors;
            }
        }

        public List<IPluginDescriptor> InvalidDescriptors
        {
            get
            {
                Validate();
                return _invalidDescriptors;
            }
        }

        /// <summary>
        /// Gets the valid descriptors.
        /// </summary>
        public IPluginDescriptor[] GetPluginDescriptors()
        {
            // ToArray hands out a copy, so callers cannot change the cached list through this
            // method.
            return ValidatedDescriptors.ToArray();
        }

        private void Validate()
        {
            // _validatedDescriptors doubles as the done flag. Both fields are set together after
            // the loop, so an exception from the inner locator or the reader leaves them null and
            // the next access tries again.
            if (_validatedDescriptors != null)
            {
                return;
            }

            var validated = new List<IPluginDescriptor>();
            var invalid = new List<IPluginDescriptor>();
            foreach (IPluginDescriptor descriptor in _innerLocator.GetPluginDescriptors())
            {
                if (PluginModelReader.IsValidManifest(descriptor))
                {
                    validated.Add(descriptor);
                }
                else
                {
                    invalid.Add(descriptor);
                }
            }
            _validatedDescriptors = validated;
            _invalidDescriptors = invalid;
        }

        public void Dispose()
        {
            var disposable = _innerLocator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
