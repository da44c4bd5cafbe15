/*
 * Wraps the metadata of one dynamic action and keeps its attribute for id, name, description,
 * category, shortcut and visibility flags. The action object is set later through Action, and
 * IsActionCreated and Icon follow it.
 */
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// A dynamic action known by its metadata; the action itself is given when its code registers
    /// it with the action service.
    /// </summary>
    internal class DynamicActionInfo : IDynamicActionInfo
    {
        private readonly DynamicActionAttribute _attribute;

        public DynamicActionInfo(IDynamicActionMetaData metaData)
        {
            _attribute = metaData.DynamicActionAttribute;
        }

        public string Id => _attribute.Id;

        public string Name => _attribute.Name;

        public string Description => _attribute.Description;

        public string Category => _attribute.Category;

        public bool CanChangeShortcuts => _attribute.CanChangeShortcut;

        public bool VisibleToUsers => _attribute.VisibleToUsers;

        /// <summary>
        /// A new ActionContext is built from the attribute's target site type and id on each read.
        /// </summary>
        public IActionContext Context => new ActionContext(_attribute.TargetCommandBarSiteType, _attribute.TargetCommandBarSiteId);

        public bool IsActionCreated => Action != null;

        public IAction Action { get; set; }

        /// <summary>
        /// Null while Action is unset, or when the action has no icon.
        /// </summary>
        public Icon Icon => Action?.Icon;

        public override string ToString()
        {
            return Id;
        }
    }
}
