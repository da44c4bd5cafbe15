using System;

namespace Garletor.AppStoreIntegration.Annotations
{
    /// <summary>
    /// Indicates that the value of the marked element can be <c>null</c>.
    /// </summary>
    [AttributeUsage(

      AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property |
      AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter |
      AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the value of the marked element can never be <c>null</c>.
    /// </summary>
    [AttributeUsage(

      AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property |
      AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter |
      AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the collection element can never be <c>null</c>.
    /// </summary>
    [AttributeUsage(

      AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter |
      AttributeTargets.Delegate)]
    public sealed class ItemNotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the collection element can be <c>null</c>.
    /// </summary>
    [AttributeUsage(

      AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter |
      AttributeTargets.Delegate)]
    public sealed class ItemCanBeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the marked method builds a string by a format pattern and (optional) arguments.
    /// Parameter which contains a format string should be specified.
    /// When applied to a method, the location of the format parameter can be set using a text string, e.g.
    /// [StringFormatMethod("message")] void LogError(string message, params object[] args) { ... }
    /// If the parameter is a string, you can also use it like so [StringFormatMethod] void FormatString
    /// (string format, params object[] args), as this is the default method string format.
    /// Systems like the .NET CLR support this by offering the String.Format method. You can define your own methods as well.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <param name="formatParameterName">Specifies which parameter of an annotated method should be treated as format-string</param>
        public StringFormatMethodAttribute([NotNull] string formatParameterName)
        {
            // The name is stored exactly as given. Nothing checks that the annotated method really
            // has a parameter with this name. These attributes carry no behaviour at run time;
            // they only mark code in metadata for analysis tools.
            FormatParameterName = formatParameterName;
        }

        /// <summary>
        /// The setter is private, so the format parameter name is fixed once the attribute is
        /// constructed. Readers get it back from the attribute instance in metadata.
        /// </summary>
        [NotNull]
        public string FormatParameterName { get; private set; }
    }

    /// <summary>
    /// Indicates that the marked parameter is an input parameter containing the name of another class member (e.g. method, property etc.). 
    /// Specify whether or not the full name (with the namespace and the type name) of the class member should be used. 
    /// When applied to a method, the argument is the parameter name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }
}
