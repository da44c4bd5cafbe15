/*
 * Stores a callback as a weak reference to its target object plus the strongly held MethodInfo,
 * and rebuilds a callable delegate on demand.
 */
using System;
using System.Reflection;

namespace Garletor.Utilities.TWindow.ViewModels
{
    /// <summary>
    /// WeakAction.
    /// </summary>
    public class WeakAction: WeakReference
    {
        #region Constructors

        /// <summary>
        /// Only the target is held weakly; the method metadata stays reachable as long as this
        /// object does.
        /// </summary>
        public WeakAction(Action<object> action): base(action.Target)
        {
            this.Method = action.Method;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Method.
        /// </summary>
        public MethodInfo Method { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// CreateAction.
        /// </summary>
        /// <returns>Delegate object.</returns>
        public Action<object> CreateAction()
        {
            if (this.IsAlive == false)
            {
                return null;
            }

            try
            {
                // The delegate is bound again by looking up the method name on the target's type,
                // and the result is cast to Action<object>. If the target has been collected since
                // the IsAlive check, or the lookup throws, the catch returns null.
                return Delegate.CreateDelegate(typeof (Action<object>), this.Target, this.Method.Name) as Action<object>;
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
