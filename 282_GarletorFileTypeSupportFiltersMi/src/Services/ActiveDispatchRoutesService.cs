/*
 * Keeps a stack of dispatch-route configurations that follows the nesting of start and end tags.
 * Configuration returns the innermost pushed configuration, or the default when the stack is
 * empty.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Exceptions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;



namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ActiveDispatchRoutesService
    {
        private readonly IDispatchRoutesConfiguration _defaultConfiguration;
        private readonly Stack<IDispatchRoutesConfiguration> _configurations;

        public ActiveDispatchRoutesService(IDispatchRoutesConfiguration defaultConfiguration)
        {
            _defaultConfiguration = defaultConfiguration;
            _configurations = new Stack<IDispatchRoutesConfiguration>();
        }

        public virtual IDispatchRoutesConfiguration Configuration
        {
            get { return _configurations.Count == 0 ? _defaultConfiguration : _configurations.Peek(); }
        }

        public virtual void Process(EntityType entityType, IDispatchRoutesConfiguration dispatchRoutesConfiguration)
        {
            // Only start and end tags change the stack, and all other entity types leave it
            // untouched.
            if (entityType == EntityType.StartTag)
            {
                _configurations.Push(dispatchRoutesConfiguration);
            }
            if (entityType == EntityType.EndTag)
            {
                // An end tag with an empty stack makes Stack.Pop throw InvalidOperationException.
                // If the types differ, the popped entry is already removed when the mismatch
                // exception is thrown.
                IDispatchRoutesConfiguration lastConfiguration = _configurations.Pop();
                // Only the runtime types are compared, so two different instances of the same
                // configuration class count as a match.
                if (dispatchRoutesConfiguration.GetType() != lastConfiguration.GetType())
                {
                    throw new MissmatchConfigurationTypeException(string.Format(
                        "The current configuration on stack is different than the one supplied. Expected {0}, received {1}",
                        dispatchRoutesConfiguration.GetType(), lastConfiguration.GetType()));
                }
            }
        }
    }
}
