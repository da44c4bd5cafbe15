using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Location in menu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class MenuLocationAttribute : AbstractCommandBarItemLocationAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MenuLocationAttribute"/> class.
        /// </summary>
        public MenuLocationAttribute()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuLocationAttribute"/> class.
        /// </summary>
        public MenuLocationAttribute(string path) : base(path)
        {
        }
    }
}
