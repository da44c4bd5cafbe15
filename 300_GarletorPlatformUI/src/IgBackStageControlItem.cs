/*
 * Hosts a WinForms control as a backstage tool by wrapping it in an Infragistics popup control
 * container that fills its area. Create registers one shared tool per TypedId with the toolbars
 * manager, then places an instance of it in this collection, skipping either step when the id is
 * already there.
 */
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    internal class IgBackStageControlItem : AbstractCommandBarItem
    {
        private readonly string _name;
        private readonly Control _control;
        private ToolBase _tool;

        public IgBackStageControlItem(string id, string name, Control control) : base(id)
        {
            _name = name;
            _control = control;
            // Items start enabled.
            Enabled = true;
        }

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            var collection = (IgCommandBarItemCollection)nativeCommandBarItemCollection;
            UltraToolbarsManager toolsManager = collection.Manager;
            // The shared definition is added only once; the hosted control is docked to fill, and
            // Spring lets the tool take free space.
            if (toolsManager.Tools.IndexOf(TypedId) == -1)
            {
                _tool = new PopupControlContainerTool(TypedId)
                {
                    InstanceProps = { Caption = _name },
                    Control = _control,
                };

                _tool.Control.Dock = DockStyle.Fill;
                _tool.SharedProps.Caption = _name;
                _tool.SharedProps.Visible = true;
                _tool.SharedProps.Spring = true;
                toolsManager.Tools.Add(_tool);
            }

            // The instance is placed only once per collection; _tool then refers to the placed
            // instance, and Tag maps it back to this item.
            if (collection.Tools.IndexOf(TypedId) == -1)
            {
                _tool = collection.Tools.InsertTool(index, TypedId);
                _tool.Tag = this;
            }
        }

        public override void Dispose()
        {
            // Disposes whichever tool _tool last held; it stays null if both ids were already
            // present on the first Create.
            _tool?.Dispose();
        }
    }
}
