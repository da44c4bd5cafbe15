/*
 * A translation-memory control UI strategy that keeps the default button states but disables
 * adding, creating and deleting translation memories.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils
{
    public class SecureProjectUiStrategy : DefaultUiStrategy
    {
        public SecureProjectUiStrategy(TranslationMemoriesControl tmControl) : base(tmControl) { }

        public override void UpdateButtons()
        {
            // the project is secure so shouldn't be used to update translation memories
            base.UpdateButtons();
            // Disabled after the base update so the base cannot re-enable these buttons.
            _tmControl.AddDropDownButton.Enabled = false;
            _tmControl.CreateDropDownButton.Enabled = false;
            _tmControl.DeleteToolStripButton.Enabled = false;
        }
    }
}
