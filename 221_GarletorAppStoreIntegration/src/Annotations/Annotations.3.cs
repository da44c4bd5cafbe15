/*
 * Declares attribute types that only carry metadata. Each one either has no members or stores its
 * constructor arguments in properties with private setters, so the values are fixed once the
 * attribute is built. Nothing here reads the attributes back, though the classes mark one another:
 * [NotNull] sits on constructor parameters, and BaseTypeRequired is applied to itself.
 * AttributeUsage on each class sets which code elements it may be placed on and whether it may
 * repeat.
 */
using System;

#pragma warning disable CA2201
namespace Garletor.AppStoreIntegration.Annotations
{
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
	public sealed class CanBeNullAttribute : Attribute { }
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
	public sealed class NotNullAttribute : Attribute { }
	/// <summary>
	/// Unlike CanBeNull and NotNull, the Item variants cannot be placed on classes, interfaces,
	/// events or generic parameters, only on methods, properties, fields, parameters and delegates.
	/// </summary>
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
	public sealed class ItemNotNullAttribute : Attribute { }
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
	public sealed class ItemCanBeNullAttribute : Attribute { }
	[AttributeUsage (AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
	public sealed class StringFormatMethodAttribute : Attribute 
	{
	   public StringFormatMethodAttribute ([NotNull]string formatParameterName) 
	   {
		   FormatParameterName = formatParameterName;
	   }
		[NotNull]
		public string FormatParameterName { get; private set; }
	}
	/// <summary>
	/// AllowMultiple lets several of these be stacked on one property, field or parameter, each
	/// with its own Name.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
	public sealed class ValueProviderAttribute : Attribute
	{
		public ValueProviderAttribute ([NotNull] string name) { Name = name; }
		[NotNull]
		public string Name { get; private set; }
	}
	[AttributeUsage (AttributeTargets.Parameter)]
	public sealed class InvokerParameterNameAttribute : Attribute { }
	[AttributeUsage (AttributeTargets.Method)]
	public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
	{
		/// <summary>
		/// The parameterless constructor leaves ParameterName null, which is why that property is
		/// marked CanBeNull rather than NotNull.
		/// </summary>
		public NotifyPropertyChangedInvocatorAttribute() { }
		public NotifyPropertyChangedInvocatorAttribute ([NotNull] string parameterName) 
		{
			ParameterName = parameterName;
		}
		[CanBeNull]
		public string ParameterName { get; private set; }
	}
	[AttributeUsage (AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContractAnnotationAttribute : Attribute
	{
		/// <summary>
		/// Chains to the two-argument constructor with forceFullStates set to false.
		/// </summary>
		public ContractAnnotationAttribute ([NotNull] string contract) : this (contract, false) { }
		public ContractAnnotationAttribute ([NotNull] string contract, bool forceFullStates)
		{
			Contract = contract;
			ForceFullStates = forceFullStates;
		}
		[NotNull]
		public string Contract { get; private set; }
		public bool ForceFullStates { get; private set; }
	}
	[AttributeUsage (AttributeTargets.All)]
	public sealed class LocalizationRequiredAttribute : Attribute
	{
		/// <summary>
		/// Chains with true, so a bare [LocalizationRequired] means Required is true.
		/// </summary>
		public LocalizationRequiredAttribute() : this (true) { }
		public LocalizationRequiredAttribute (bool required)
		{
			Required = required;
		}
		public bool Required { get; private set; }
	}
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
	public sealed class CannotApplyEqualityOperatorAttribute : Attribute { }
	/// <summary>
	/// The attribute marks itself with typeof(Attribute). AllowMultiple lets one class carry
	/// several required base types.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	[BaseTypeRequired (typeof (Attribute))]
	public sealed class BaseTypeRequiredAttribute : Attribute
	{
		public BaseTypeRequiredAttribute ([NotNull] Type baseType)
		{
			BaseType = baseType;
		}
		[NotNull]
		public Type BaseType { get; private set; }
	}
}

#pragma warning restore CA2201
