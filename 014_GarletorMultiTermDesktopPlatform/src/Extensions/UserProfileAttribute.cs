/*
 * Extension attribute that marks a class as a user profile on a static extension point. Its
 * constructors only pass id, name and description to the base.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    [ExtensionPointInfo("User Profiles", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UserProfileAttribute : ExtensionAttribute
    {
        public UserProfileAttribute()
        {
        }

        public UserProfileAttribute(string id, string name, string description) : base(id, name, description)
        {
        }
    }
}
