/*
 * Attribute metadata that attaches conditions to extensions and turns them into live ICondition
 * objects. Each condition attribute names the result it governs and whether that result is
 * inverted. ConditionAttribute creates its condition by reflection from a type, resolving the type
 * by its assembly-qualified name when the Type is not held. ConditionHelper.GetCondition picks the
 * first attribute on an extension that matches the requested result, lets an initializer prepare
 * the new condition, and wraps it in a negation when asked. When nothing matches, it returns the
 * shared always-true condition.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public abstract class AbstractConditionAttribute : AuxiliaryExtensionAttribute
    {
        private ConditionResult _conditionResult;
        /// <summary>
        /// False by default; when true, GetCondition wraps the created condition so that its Value
        /// reads inverted.
        /// </summary>
        private bool _negative;

        /// <summary>
        /// ConditionAttribute returns a new instance on each call, so every GetCondition call gets
        /// its own object.
        /// </summary>
        public abstract ICondition CreateCondition();

        protected AbstractConditionAttribute()
        {
        }

        protected AbstractConditionAttribute(ConditionResult conditionResult)
        {
            _conditionResult = conditionResult;
        }

        protected AbstractConditionAttribute(ConditionResult conditionResult, bool negative)
        {
            _conditionResult = conditionResult;
            _negative = negative;
        }

        public bool Negative
        {
            get
            {
                return _negative;
            }
            
            set
            {
                _negative = value;
            }
        }

        public ConditionResult Result
        {
            get
            {
                return _conditionResult;
            }
            
            set
            {
                _conditionResult = value;
            }
        }
    }

    /// <summary>
    /// AllowMultiple lets one class carry several conditions, such as one per ConditionResult; for
    /// each result, GetCondition uses only the first match.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ConditionAttribute : AbstractConditionAttribute
    {
        private Type _lazyConditionType;
        private string _typeName;

        public ConditionAttribute()
        {
        }

        /// <summary>
        /// The type name is kept as well, so ConditionType can resolve it again when only the name
        /// is present. The parameterless constructor sets neither, so ConditionType then throws.
        /// </summary>
        /// <summary>
        /// A condition on the item's enabled state.
        /// </summary>
        public ConditionAttribute(Type conditionType) : this(conditionType, ConditionResult.Enabled)
        {
        }

        public ConditionAttribute(Type conditionType, ConditionResult result) : base(result)
        {
            _lazyConditionType = conditionType;
            // The assembly-qualified name lets Type.GetType find the type even when it lives
            // outside the calling assembly.
            _typeName = conditionType.AssemblyQualifiedName;
        }

        public Type ConditionType
        {
            get
            {
                if (_lazyConditionType == null)
                {
                    // Passing true makes a type that cannot be found throw instead of returning
                    // null.
                    _lazyConditionType = Type.GetType(_typeName, true);
                }

                return _lazyConditionType;
            }
        }

        public override ICondition CreateCondition()
        {
            // Activator.CreateInstance needs a public parameterless constructor on the condition
            // type and throws otherwise; the result must also implement ICondition for the cast to
            // succeed.
            return (ICondition)Activator.CreateInstance(ConditionType);
        }
    }

    internal abstract class AbstractConditionInitializer : IConditionInitializer
    {
        public void InitializeCondition(ICondition condition)
        {
            // Only service-context-aware conditions receive a context; all others pass through
            // unchanged.
            if (condition is IServiceContextAwareCondition serviceContextAwareCondition)
            {
                serviceContextAwareCondition.ServiceContext = GetServiceContext();
            }
        }

        protected virtual IServiceContext GetServiceContext()
        {
            // Returns null unless a subclass overrides it, so with the default, aware conditions
            // get a null context.
            return null;
        }
    }

    public static class ConditionHelper
    {
        public static ICondition GetCondition(
            IExtension extension,
            ConditionResult conditionResult,
            IConditionInitializer initializer)
        {
            var conditionAttributes = extension.GetAuxiliaryExtensionAttributes<AbstractConditionAttribute>();

            foreach (var conditionAttribute in conditionAttributes)
            {
                if (conditionAttribute.Result == conditionResult)
                {
                    var condition = conditionAttribute.CreateCondition();
                    // Initialisation runs on the inner condition before any wrapping, because the
                    // negation wrapper does not implement the context interface.
                    initializer.InitializeCondition(condition);

                    if (!conditionAttribute.Negative)
                    {
                        return condition;
                    }

                    return new NegativeCondition(condition);
                }
            }

            // The shared TrueCondition is the fallback, so callers always get a non-null
            // condition.
            return TrueCondition.Instance;
        }

        class NegativeCondition : ICondition
        {
            private ICondition _innerCondition;

            public NegativeCondition(ICondition innerCondition)
            {
                _innerCondition = innerCondition;
                // The wrapper forwards each change of the inner condition; listeners then read
                // Value and see the inverted result.
                _innerCondition.ValueChanged += this._innerCondition_ValueChanged;
            }

            public event ConditionValueChangedEventHandler ValueChanged;

            public bool Value
            {
                get
                {
                    return !_innerCondition.Value;
                }
            }

            void _innerCondition_ValueChanged(ICondition condition)
            {
                if (ValueChanged != null)
                {
                    ValueChanged(condition);
                }
            }
        }
    }
}
