/*
 * Wraps the hit list settings dialog behind an interface, so callers can create, configure, show
 * and dispose it without touching the form directly. Reading or setting Settings goes straight
 * through to the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.TranslationStudio.Editor.Terminology.Events;
using Garletor.TranslationStudio.Terminology;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
    internal class HitListSettingDialogWrapper : IHitListSettingDialogWrapper, IDisposable
    {
        private HitListSettingsDialog _dlg;
        private bool _disposedValue;

        public HitListSettingDialogWrapper()
        {
            _dlg = new HitListSettingsDialog();
        }

        public IHitListSettings Settings
        {
            get => _dlg.Settings;
            set => _dlg.Settings = value; 
        }

        public DialogResult ShowDialog()
        {
            return _dlg.ShowDialog();
        }
        
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless. The dialog is disposed once and its
            // reference cleared, so the wrapper cannot be used afterwards.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _dlg.Dispose();
                }

                _dlg = null;
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
