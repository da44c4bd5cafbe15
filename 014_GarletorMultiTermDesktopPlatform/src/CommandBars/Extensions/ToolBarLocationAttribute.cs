using System;

using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;
using Garletor.Core.Settings;

using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Identifies the location of a command bar item in a studio <see cref="Garletor.MultiTerm.Desktop.Platform.IView">view</see> 
    /// or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart">view part</see> toolbar.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A <see cref="Garletor.MultiTerm.Desktop.Platform.IView">view</see> or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart">view part</see> 
    /// can declare a toolbar location on an extension type derived from <see cref="Garletor.MultiTerm.Desktop.Platform.IView"/> 
    /// or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart"/>, by using the <see cref="ToolBarLocationAttribute"/>.
    /// </para>
    /// <para>
    /// The attribute is reserved and will be ignored if it is found in a <see cref="IPluginDescription"/>, <see cref="IExtensionType"/> 
    /// that is not a <see cref="Garletor.MultiTerm.Desktop.Platform.IView"/> or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart"/>.
    /// </para>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ToolBarLocationAttribute : AbstractCommandBarItemLocationAttribute
    {
        /// <summary>
        /// Defaults to false, so a toolbar location that never sets ShowToolBarText shows its
        /// buttons and menus without text.
        /// </summary>
        private bool _showToolBarText;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBarLocationAttribute"/> class.
        /// </summary>
        public ToolBarLocationAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBarLocationAttribute"/> class.
        /// </summary>
        /// <param name="path">The path to the toolbar or toolbar group.</param>
        public ToolBarLocationAttribute(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Returns or sets whether to show the text for buttons and menus in the toolbar.
        /// </summary>
        public bool ShowToolBarText
        {
            // Returns the stored flag unchanged, with no other state consulted.
            get
            {
                return _showToolBarText;
            }
            // In attribute syntax this can only be set through the named argument, as in
            // ShowToolBarText = true, because no constructor takes it.
            set
            {
                // Any value is accepted and stored as is; setting it raises no change event and
                // has no other effect.
                _showToolBarText = value;
            }
        }
    }
}
