/*
 * Gives ISettingsPage members do-nothing defaults, except GetControl, which each page must supply.
 * DataSource is a plain stored property.
 */
namespace Garletor.Core.Settings
{
    /// <summary>
    /// Base for settings pages; pages override what they need.
    /// </summary>
    public abstract class AbstractSettingsPage : ISettingsPage
    {
        public virtual object DataSource { get; set; }

        /// <summary>
        /// Pages report by default that they can be reset, even though ResetToDefaults here does
        /// nothing.
        /// </summary>
        public virtual bool HasDefaultSettings => true;

        public abstract object GetControl();

        public virtual void OnActivate()
        {
        }

        public virtual void OnDeactivate()
        {
        }

        /// <summary>
        /// Input is accepted unless a page overrides this.
        /// </summary>
        public virtual bool ValidateInput() => true;

        public virtual void Save()
        {
        }

        public virtual void AfterSave()
        {
        }

        public virtual void Cancel()
        {
        }

        public virtual void AfterCancel()
        {
        }

        public virtual void ResetToDefaults()
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
