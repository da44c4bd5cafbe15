using System;
using System.Reflection;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// A licensed feature whose license requirement can be overridden by a method on a delegate type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LicensedFeatureOverridableAttribute : LicensedFeatureAttribute
    {
        private readonly object overrideTarget;
        private readonly MethodInfo overrideMethod;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="feature">The licensed feature.</param>
        /// <param name="delegateType">The type that decides whether the license is overridden.</param>
        /// <param name="delegateName">The name of the method on <paramref name="delegateType"/> to call.</param>
        public LicensedFeatureOverridableAttribute(string feature, Type delegateType, string delegateName)
            : base(feature)
        {
            // Runs while the attribute is being constructed, so the delegate type needs a public
            // parameterless constructor, and any exception it throws surfaces when attributes are
            // read.
            overrideTarget = Activator.CreateInstance(delegateType);
            overrideMethod = delegateType.GetMethod(delegateName);
        }

        /// <summary>
        /// Whether the license requirement is overridden.
        /// </summary>
        public bool OverrideLicense
        {
            // The method is called on every read and takes no arguments; it must return a bool or
            // the cast throws.
            get { return (bool)overrideMethod.Invoke(overrideTarget, null); }
        }
    }
}
