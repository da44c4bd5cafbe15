using System;
using System.Windows.Forms;                 // UserControl, CreateParams
using System.ComponentModel;                // Container
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Garletor.Desktop.Common
{
    /// <summary>
    /// The window behind this control is a native rebar (ReBarWindow32), not a painted user
    /// control.
    /// </summary>
    public class ButtonBarContainer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ButtonBarContainer() { 
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // With UserPaint off, the native rebar paints itself.
            SetStyle(ControlStyles.UserPaint, false);
        }

        protected override void CreateHandle()
        {
            // The classes are registered once, before the first base.CreateHandle, because the
            // rebar window class must exist when the window is created. A handle recreation skips
            // this step.
            if (!RecreatingHandle)
            {
                NativeMethods.INITCOMMONCONTROLSEX icc = new NativeMethods.INITCOMMONCONTROLSEX();
                icc.Size = Marshal.SizeOf(typeof(NativeMethods.INITCOMMONCONTROLSEX));
                icc.Flags = 0x0400 |        // ICC_COOL_CLASSES
                            0x0004;         // ICC_BAR_CLASSES

                NativeMethods.InitCommonControlsEx(icc);
            }
            base.CreateHandle();
        }

        protected override CreateParams CreateParams
        {
            [SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                CreateParams cp = base.CreateParams;

                // Style is replaced, not combined with the base style, so only the listed flags
                // apply.
                cp.ClassName = "ReBarWindow32";
                // WS_VISIBLE | WS_CHILD | WS_CLIPSIBLINGS | WS_CLIPCHILDREN
                cp.Style = 0x56000000;

                // CCS_NODIVIDER | CCS_NOPARENTALIGN | CCS_NORESIZE
                cp.Style |= 0x004C;

                // RBS_VARHEIGHT | RBS_BANDBORDERS | RBS_AUTOSIZE
                cp.Style |= 0x2600;

                return cp;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support. Do not change the contents of this method
        /// with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
