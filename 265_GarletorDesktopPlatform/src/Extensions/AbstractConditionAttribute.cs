/*
 * Base for extension attributes that each declare a condition: subclasses build the condition
 * object in CreateCondition, while this class only stores which result it governs and whether it
 * is inverted. Both values can come from the constructors or be set later through the properties.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Extensions
{
    /// <summary>
    /// Declares a condition on an extension. Result selects which result the condition controls,
    /// and Negative makes ConditionHelper wrap it in an inverting condition.
    /// </summary>
    public abstract class AbstractConditionAttribute : AuxiliaryExtensionAttribute
    {
        /// <summary>
        /// Stays at ConditionResult's zero value when the parameterless constructor is used.
        /// </summary>
        private ConditionResult _conditionResult;
        /// <summary>
        /// False unless passed in or set, so the condition is taken as is.
        /// </summary>
        private bool _negative;

        /// <summary>
        /// Subclasses return the bare condition; this class never applies Negative itself.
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
}
