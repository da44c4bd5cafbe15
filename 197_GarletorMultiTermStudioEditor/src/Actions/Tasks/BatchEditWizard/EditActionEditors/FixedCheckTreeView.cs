/*
 * Tree view that ignores left double-clicks on a node's checkbox and handles every other message
 * normally.
 */
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    class FixedCheckTreeView : TreeView
    {
        protected override void WndProc(ref Message m)
        {
            const int WM_LBUTTONDBLCLK = 0x203;

            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                System.Drawing.Point position = this.PointToClient(Control.MousePosition);
                TreeViewHitTestInfo info = this.HitTest(position);
                // The hit test uses the current cursor position. Only a double-click on the state
                // image is marked handled and kept from the base tree view.
                if (info.Location == TreeViewHitTestLocations.StateImage)
                {
                    m.Result = IntPtr.Zero;
                }
                else
                {
                    base.WndProc(ref m);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
