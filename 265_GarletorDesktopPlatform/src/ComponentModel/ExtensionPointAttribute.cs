using System;

namespace Garletor.ComponentModel
{
    /// <summary>
    /// Marks an interface as an extension point of the application, under an id, with a display name
    /// and description (resource keys).
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExtensionPointAttribute : Attribute
    {
        public ExtensionPointAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public string DisplayName { get; set; }

        public string Description { get; set; }
    }
}
