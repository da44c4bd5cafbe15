/*
 * Lets a container's registration for a type be replaced for a while and later restored, keeping a
 * stack of earlier instances for each type so switches can nest. A switch resolves the current
 * instance, pushes it, and registers the new object; a switch back pops the latest and registers
 * it again, so calls must pair up in reverse order.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class SwitchCurrentInstanceService
    {
        private readonly Core.Infrastructure.Container _container;
        /// <summary>
        /// Keyed by the type's full name; the top of each stack is the instance that the latest
        /// unreversed switch displaced.
        /// </summary>
        private readonly Dictionary<string, Stack<object>> _previousInstances;

        public SwitchCurrentInstanceService(Core.Infrastructure.Container container)
        {
            _container = container;
            _previousInstances = new Dictionary<string, Stack<object>>();
        }

        public bool IsSwitched<T>()
        {
            // A key stays in the map after its stack empties, so the count decides whether a
            // switch is still active.
            if (!_previousInstances.TryGetValue(typeof(T).ToString(), out Stack<object> stack))
            {
                return false;
            }

            return stack.Count > 0;
        }

        public virtual void SwitchCurrentInstance<TType>(object newContentHandler)
        {
            // Resolved before the new registration so that the displaced instance is saved, not
            // the replacement.
            var currentContentHandler = _container.Resolve<TType>();

            var key = typeof(TType).ToString();
            if (!_previousInstances.ContainsKey(key))
            {
                _previousInstances[key] = new Stack<object>();
            }

            _previousInstances[key].Push(currentContentHandler);

            _container.Register(_ => (TType)newContentHandler);
        }

        public virtual void SwitchBackToPreviousInstance<TType>()
        {
            var key = typeof(TType).ToString();

            if (!_previousInstances.ContainsKey(key))
            {
                return;
            }

            // Pop throws InvalidOperationException if the stack has emptied, so each switch back
            // needs a matching earlier switch.
            var previousInstance = _previousInstances[key].Pop();
            _container.Register(_ => (TType)previousInstance);
        }
    }
}
