/*
 * Condition building blocks. AbstractCondition caches a computed boolean and raises ValueChanged
 * when UpdateValue finds a different result. TrueCondition is one shared condition that is always
 * true. AbstractServiceContextAwareCondition adds a ServiceContext with a hook that runs on
 * assignment. CompoundCondition combines child conditions with And or Or and recomputes whenever
 * any child reports a change. Listeners receive the condition, not the value, and read Value
 * themselves.
 */
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public abstract class AbstractCondition : ICondition
    {
        private bool _value;
        private bool _isValueUpdated;

        protected abstract bool GetValue();

        public event ConditionValueChangedEventHandler ValueChanged;

        public virtual bool Value
        {
            get
            {
                // GetValue runs on the first read only; later reads return the cached value until
                // UpdateValue replaces it.
                if (!_isValueUpdated)
                {
                    _isValueUpdated = true;
                    _value = GetValue();
                }

                return _value;
            }
        }

        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this);
            }
        }

        protected void UpdateValue()
        {
            var newValue = GetValue();

            // The event fires only on a real change, so updates that produce the same result stay
            // silent.
            if (_value != newValue)
            {
                _value = newValue;
                OnValueChanged();
            }
        }
    }

    public sealed class TrueCondition : ICondition
    {
        private static ICondition _instance;

        /// <summary>
        /// Created on first access and then returned to every caller; its Value is always true.
        /// </summary>
        public static ICondition Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TrueCondition();
                }

                return _instance;
            }
        }

        private TrueCondition()
        {
        }

        public event ConditionValueChangedEventHandler ValueChanged;

        public bool Value
        {
            get
            {
                return true;
            }
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this);
            }
        }
    }

    public abstract class AbstractServiceContextAwareCondition : AbstractCondition, IServiceContextAwareCondition
    {
        private IServiceContext _serviceContext;

        public IServiceContext ServiceContext
        {
            get
            {
                return _serviceContext;
            }

            set
            {
                _serviceContext = value;
                // The hook runs on every assignment, including when the same context is assigned
                // again.
                OnServiceContextChanged();
            }
        }

        protected virtual void OnServiceContextChanged()
        {
        }
    }

    public class CompoundCondition : AbstractCondition
    {
        public enum Operator
        {
            And,
            Or
        }

        private System.Collections.Generic.IEnumerable<ICondition> _conditions;
        private Operator _op;

        public CompoundCondition(System.Collections.Generic.IEnumerable<ICondition> conditions, Operator op)
        {
            _conditions = conditions;
            _op = op;

            // Each child is subscribed once here, while the sequence itself is enumerated again on
            // every GetValue.
            foreach (var condition in conditions)
            {
                condition.ValueChanged += this.condition_ValueChanged;
            }
        }

        private void condition_ValueChanged(ICondition condition)
        {
            UpdateValue();
        }

        /// <summary>
        /// Stops at the first deciding child. With And and children true, false, it returns false
        /// at the second child; with Or and children false, true, it returns true at the second. If
        /// no child decides, including an empty list, And yields true and Or yields false.
        /// </summary>
        protected override bool GetValue()
        {
            foreach (var condition in _conditions)
            {
                switch (_op)
                {
                    case Operator.And:
                        if (!condition.Value)
                        {
                            return false;
                        }

                        break;
                    case Operator.Or:
                        if (condition.Value)
                        {
                            return true;
                        }

                        break;
                }
            }

            return _op == Operator.And;
        }
    }
}
