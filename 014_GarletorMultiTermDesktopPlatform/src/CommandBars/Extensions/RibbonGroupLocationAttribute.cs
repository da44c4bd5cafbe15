using System;

using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;
using Garletor.Core.Settings;

using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Identifies the location of a command bar item in a studio <see cref="Garletor.MultiTerm.Desktop.Platform.IView">view</see> 
    /// or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart">view part</see> ribbon tab group.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A <see cref="Garletor.MultiTerm.Desktop.Platform.IView">view</see> or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart">view part</see> 
    /// can declare a ribbon tab group location on an extension type derived from <see cref="Garletor.MultiTerm.Desktop.Platform.IView"/> 
    /// or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart"/>, by using the <see cref="RibbonGroupLocationAttribute"/>.
    /// </para>
    /// <para>
    /// The attribute is reserved and will be ignored if it is found in a <see cref="IPluginDescription"/>, <see cref="IExtensionType"/> 
    /// that is not a <see cref="Garletor.MultiTerm.Desktop.Platform.IView"/> or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart"/>.
    /// </para>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RibbonGroupLocationAttribute : AbstractCommandBarItemLocationAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroupLocationAttribute"/> class.
        /// </summary>
        public RibbonGroupLocationAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroupLocationAttribute"/> class.
        /// </summary>
        /// <param name="path">The path to the ribbon tab group.</param>
        public RibbonGroupLocationAttribute(string path)
            : base(path)
        {
        }
    }
}
