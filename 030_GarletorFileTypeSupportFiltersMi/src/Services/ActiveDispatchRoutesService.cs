using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Exceptions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Service that manages the currently active dispatch configuration.
    /// </summary>
    internal class ActiveDispatchRoutesService
    {
        /// <summary>
        /// The default configuration sits outside the stack and is never popped, so Configuration
        /// always has a value.
        /// </summary>
        private readonly IDispatchRoutesConfiguration _defaultConfiguration;
        private readonly Stack<IDispatchRoutesConfiguration> _configurations;

        public ActiveDispatchRoutesService(IDispatchRoutesConfiguration defaultConfiguration)
        {
            _defaultConfiguration = defaultConfiguration;
            _configurations = new Stack<IDispatchRoutesConfiguration>();
        }

        /// <summary>
        /// The currently active dispatch configuration.
        /// </summary>
        public virtual IDispatchRoutesConfiguration Configuration
        {
            get
            {
                if (_configurations.Count == 0)
                {
                    return _defaultConfiguration;
                }

                return _configurations.Peek();
            }
        }

        /// <summary>
        /// Places or removes a dispatch configuration on the stack.
        /// </summary>
        /// <param name="entityType">The type of xml entity to place on the stack.</param>
        /// <param name="dispatchRoutesConfiguration">Configuration to place on or remove from the stack.</param>
        public virtual void Process(EntityType entityType, IDispatchRoutesConfiguration dispatchRoutesConfiguration)
        {

            // Start tags push their configuration and end tags pop one; any other entity type
            // leaves the stack unchanged.
            if (entityType == EntityType.StartTag)
            {
                _configurations.Push(dispatchRoutesConfiguration);
            }

            else if (entityType == EntityType.EndTag)
            {
                // Pop throws on an empty stack when an end tag arrives with no matching start tag.
                var currentConfig = _configurations.Pop();

                // Only the runtime types of the two configurations are compared, not the
                // instances. A mismatch means the start and end tags were not properly nested.
                if (dispatchRoutesConfiguration.GetType() != currentConfig.GetType())
                {
                    throw new MismatchConfigurationTypeException(
                        string.Format("The current configuration on stack is different than the one supplied. Expected {0}, received {1}",
                                      dispatchRoutesConfiguration.GetType(), currentConfig.GetType()));
                }
            }
        }

        /// <summary>
        /// Returns true if the current dispatch configuration is of the expected type.
        /// </summary>
        /// <param name="type">Type of dispatch configuration to check.</param>
        /// <returns></returns>
        public virtual bool IsCurrentDispatchTypeOf(Type type)
        {
            // Like Configuration, this falls back to the default when the stack is empty.
            var currentConfig = Configuration;
            return type == currentConfig.GetType();
        }
    }
}
