using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationResourcesApi.TB
{
    /// <summary>
    /// Hosts any Windows Forms control as an IInternalUIControl; the wrapped control is docked to
    /// fill the adapter.
    /// </summary>
    public class WindowsFormsControlAdapter : UserControl, IInternalUIControl
    {
        public WindowsFormsControlAdapter(Control control)
        {
            InitializeComponent();

            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            // The base call also disposes child controls, including the wrapped one.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
