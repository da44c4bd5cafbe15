using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    /// <summary>
    /// The help panel's control in a view: a Windows Forms panel that makes the panel's view the first time it is
    /// shown, so a view the panel docks in makes none until the user opens the panel.
    /// </summary>
    internal class SmartHelpViewHost : UserControl, IInternalUIControl
    {
        private readonly Func<Control> _createView;
        private Control _view;

        public SmartHelpViewHost(Func<Control> createView)
        {
            _createView = createView;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            EnsureView();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            EnsureView();
        }

        private void EnsureView()
        {
            if (_view == null && Visible && Parent != null)
            {
                _view = _createView();
                _view.Dock = DockStyle.Fill;
                Controls.Add(_view);
            }
        }
    }
}
