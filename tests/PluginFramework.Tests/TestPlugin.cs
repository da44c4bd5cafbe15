/*
 * Declares the test assembly as a plug-in and gives it a small extension point of its own,
 * Greeters, whose attribute requires each extension type to implement IGreeter. Two types are
 * declared on it: one that meets the rule, carries named property values and an auxiliary
 * attribute, and one that breaks the rule. A builder is registered for the extension point that
 * turns a greeter's default instance into a shouted string.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Core.PluginFramework.Validation;

// The test assembly is a plug-in of its own: its extensions are below.
[assembly: Plugin("TestPlugin_Name")]

namespace Garletor.Core.PluginFramework.Tests
{
    public interface IGreeter
    {
        string Greet();
    }

    public enum GreetingStyle
    {
        Plain,
        Polite,
        Loud
    }

    [ExtensionPointInfo("Greeters", ExtensionPointBehavior.Static)]
    public sealed class GreeterAttribute : ExtensionAttribute
    {
        public GreeterAttribute(string id, string name, string description)
            : base(id, name, description)
        {
        }

        public GreetingStyle Style { get; set; }

        public Type Helper { get; set; }

        /// <summary>
        /// The base checks run first, then the context is asked to require IGreeter on the
        /// decorated type. BrokenGreeter does not implement IGreeter, so it is the extension that
        /// fails this check.
        /// </summary>
        public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            base.Validate(info, context);
            context.ValidateRequiredInterface(typeof(IGreeter));
        }
    }

    public sealed class GreetingTextAttribute : AuxiliaryExtensionAttribute
    {
        public GreetingTextAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    /// <summary>
    /// Style sets an enum value and Helper sets a Type value through named arguments. GreetingText
    /// adds auxiliary data to the same extension, so these kinds of value can be read back from the
    /// manifest.
    /// </summary>
    [Greeter("hello", "Greeter_Name", "Says hello", Style = GreetingStyle.Loud, Helper = typeof(GreetingTextAttribute))]
    [GreetingText("hi")]
    public class HelloGreeter : IGreeter, IExtensionAware
    {
        public IExtension Extension { get; set; }

        public string Greet()
        {
            return "hello";
        }
    }

    [Greeter("broken", "Broken", "Does not implement IGreeter")]
    public class BrokenGreeter
    {
    }

    /// <summary>
    /// Registered for GreeterAttribute extensions with string as its second type. Build casts the
    /// default instance to IGreeter, so anything else throws InvalidCastException. For
    /// HelloGreeter, "hello" becomes "HELLO!".
    /// </summary>
    [ExtensionBuilder(typeof(GreeterAttribute), typeof(string))]
    public class ShoutingGreetingBuilder : IExtensionBuilder
    {
        public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
        {
            return ((IGreeter)defaultInstance).Greet().ToUpperInvariant() + "!";
        }
    }
}
