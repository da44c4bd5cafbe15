using System;

namespace Garletor.Common.Licensing.Provider.Core.UI.Mvvm
{
    /// <summary>
    /// Marks a computed property as changing whenever the named property changes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class DependsUponAttribute : Attribute
    {
        public DependsUponAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }
}
