/*
 * Temporarily replaces the object a container resolves for a type and later restores it.
 * SwitchCurrentInstance resolves and saves the current instance on a per-type stack before
 * registering a factory for the new one. SwitchBackToPreviousInstance pops that stack and
 * registers the saved instance again, so nested switches unwind in reverse order and calls must
 * stay balanced.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class SwitchCurrentInstanceService
    {
        #region Private Members

        private readonly Container _container;
        private readonly Dictionary<string, Stack<object>> _previousInstances;

        #endregion

        #region Constructors

        public SwitchCurrentInstanceService(Container container)
        {
            _container = container;
            _previousInstances = new Dictionary<string, Stack<object>>();
        }

        #endregion

        #region Public Methods

        public virtual void SwitchCurrentInstance<TType>(object newContentHandler)
        {
          var currentInstance = _container.Resolve<TType>();
          // The type's ToString value is the key, so each closed generic type gets its own stack.
          var key = typeof(TType).ToString();

          if (!_previousInstances.ContainsKey(key))
          {
            _previousInstances[key] = new Stack<object>();
          }

          _previousInstances[key].Push(currentInstance);

          // The cast runs when the registered factory is invoked, so a handler that is not a TType
          // fails at resolution rather than here.
          _container.Register((Func<Container, TType>)(c => (TType)newContentHandler));
        }

        public virtual void SwitchBackToPreviousInstance<TType>()
        {
          var key = typeof(TType).ToString();

          // Switching back for a type that was never switched is a no-op, but once a stack exists,
          // popping more times than values were pushed throws InvalidOperationException.
          if (!_previousInstances.ContainsKey(key))
            return;

          var previousInstance = _previousInstances[key].Pop();

          _container.Register((Func<Container, TType>)(c => (TType)previousInstance));
        }

        #endregion
    }
}
