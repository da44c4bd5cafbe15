using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
	/// <summary>
    /// Implements a simple setting inheritance formatter that applies bold font style to a Control bound to a non-inherited setting.
	/// </summary>
    public class DefaultSettingInheritanceFormatter : ISettingInheritanceFormatter
	{
		private Control _control; //null in case the control is not actually a Control
		
		private System.Drawing.Font _normalFont;
    	private System.Drawing.Font _lazyBoldFont;
		
		/// <summary>
		/// Constructor.
        /// </summary>
		/// <param name="control">IBindableComponent control that this formatter will format.</param>
        public DefaultSettingInheritanceFormatter(IBindableComponent control)
		{
			// Components that are not a Control are never formatted, and Format does nothing for
			// them.
			_control = control as Control;
			if (_control != null)
			{
				// The font at construction is the one restored for inherited settings, even if the
				// control's font changes later.
				_normalFont = _control.Font;
			}
		}

		#region ISettingInheritanceFormatter Members

		/// <summary>
		/// Formats the given IBindableComponent control.
		/// Default implementation applies Bold font to non-inherited setting and normal font otherwise.
		/// </summary>
		/// <param name="control">Control.</param>
		/// <param name="propertyName">Property name.</param>
		/// <param name="settingsGroup">Settings group.</param>
		/// <param name="settingId">Setting ID.</param>
		/// <param name="inherited">True if the setting value is inherited.</param>
        public void Format(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, bool inherited)
		{
			if (_control != null)
			{
				_control.Font = inherited ? _normalFont : BoldFont;
			}
		}

		/// <summary>
		/// Gets formatting mode for this formatter.
		/// Default implementation returns OnInheritanceChanged.
		/// </summary>
        public SettingInheritanceFormatMode Mode
		{
			get
			{
				return SettingInheritanceFormatMode.OnInheritanceChanged;
			}
		}
		#endregion

		private System.Drawing.Font BoldFont
		{
			get
			{
				if (_control == null)
				{
					return null;
				}

				// The bold font is created once, from the control's font at the first
				// non-inherited Format, and then reused.
				if (_lazyBoldFont == null)
				{
					_lazyBoldFont = new System.Drawing.Font(_control.Font, System.Drawing.FontStyle.Bold);
				}
				return _lazyBoldFont;
			}
		}
	}
}
