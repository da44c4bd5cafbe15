using System;

namespace Garletor.Desktop.Platform.Extensions
{
	/// <summary>
	/// This attribute instructs the plugin loader to use the specified 
	/// condition class to determine whether or not the plugin is to be loaded
	/// in the current context.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ConditionAttribute : AbstractConditionAttribute
	{
		private Type _lazyConditionType;
		private readonly string _typeName;

		/// <summary>
		/// With this constructor the type name stays null, so reading ConditionType throws.
		/// </summary>
		public ConditionAttribute()
		{
		}

		public ConditionAttribute(Type conditionType, ConditionResult result)
			: base(result)
		{
			_lazyConditionType = conditionType;
			// The assembly-qualified name lets the type be resolved again by name when no Type is
			// cached.
			_typeName = conditionType.AssemblyQualifiedName;
		}

		public Type ConditionType
		{
			get
			{
				if (_lazyConditionType == null)
				{
					// throwOnError is true, so an unresolvable name throws instead of returning
					// null.
					_lazyConditionType = Type.GetType(_typeName, true);
				}
				return _lazyConditionType;
			}
		}

		public override ICondition CreateCondition()
		{
			// The condition type needs a public parameterless constructor.
			return (ICondition)Activator.CreateInstance(ConditionType);
		}
	}
}
