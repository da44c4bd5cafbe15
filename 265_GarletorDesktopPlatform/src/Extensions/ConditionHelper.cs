/*
 * Finds the condition attached to an extension or a class for a requested result, creates it, and
 * has an initializer prepare it before returning it. Both overloads stop at the first attribute
 * whose Result matches, so when several match, attribute order decides. When none matches, they
 * return the shared TrueCondition.
 */
using Garletor.Core.PluginFramework;
using System;

namespace Garletor.Desktop.Platform.Extensions
{
	public static class ConditionHelper
	{
		public static ICondition GetCondition(IExtension extension, ConditionResult conditionResult, IConditionInitializer initializer)
		{
			var attributes = extension.GetAuxiliaryExtensionAttributes<AbstractConditionAttribute>();
			foreach (var attribute in attributes)
			{
				if (attribute.Result == conditionResult)
				{
					var condition = attribute.CreateCondition();
					initializer.InitializeCondition(condition);
					return condition;
				}
			}
			return TrueCondition.Instance;
		}

		public static ICondition GetCondition(Type classType, ConditionResult conditionResult, IConditionInitializer initializer)
		{
			var attributes = Attribute.GetCustomAttributes(classType, typeof(AbstractConditionAttribute));
			foreach (var attribute in attributes)
			{
				// The as-cast skips any attribute that is not an AbstractConditionAttribute.
				var conditionAttribute = attribute as AbstractConditionAttribute;
				if (conditionAttribute != null && conditionAttribute.Result == conditionResult)
				{
					var condition = conditionAttribute.CreateCondition();
					initializer.InitializeCondition(condition);
					return condition;
				}
			}
			return TrueCondition.Instance;
		}
	}
}
