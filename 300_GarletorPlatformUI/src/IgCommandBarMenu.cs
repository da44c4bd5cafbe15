/*
 * Builds a menu whose displayed state lives in a private placeholder action rather than in a
 * caller-supplied one. Each overridden property reads from that action. Each setter writes to the
 * action and then calls Update with the matching ActionProperties flag, so the base class can
 * refresh the native tool. The sub-actions go to the base class, which builds the menu; this class
 * only sets a standard drop-down arrow once _menu exists. The placeholder applies an optional
 * license check to Enabled and ToolTipText.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation.Conditions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
	internal class IgCommandBarMenu : IgAbstractCommandBarActionMenu, ICommandBarMenu
	{
		private readonly DummyStaticAction _action;
		public IgCommandBarMenu(IStudioWindow window, CommandBarMenuProperties properties, IEnumerable<IAction> subActions, IActionService actionService, ICommandBars commandBars)
			: base(window, properties.Id, subActions, actionService, commandBars)
		{
			// Values are copied from the menu properties once; later changes go through the
			// setters below.
			_action = new DummyStaticAction(properties.Id, properties.LicenseFeature) { Text = properties.Text, Icon = properties.Icon, ToolTipText = properties.TooTip, Size = properties.Size };
		}

		public override string Text
		{
			get => _action.Text;
			set
			{
				_action.Text = value;
				Update(ActionProperties.Text);
			}
		}

		public override bool Enabled
		{
			get => _action.Enabled;
			set
			{
				_action.Enabled = value;
				Update(ActionProperties.Enabled);
			}
		}

		public override bool Visible
		{
			// Visible is stored as the action's Available flag.
			get => _action.Available;
			set
			{
				_action.Available = value;
				Update(ActionProperties.Visible);
			}
		}

		public override Icon Icon
		{
			get => _action.Icon;
			set
			{
				_action.Icon = value;
				Update(ActionProperties.Icon);
			}
		}

		public override IAction Action => _action;

		/// <summary>
		/// Execute does nothing here, so the placeholder's throwing Execute is not reached through
		/// the menu.
		/// </summary>
		public override void Execute() { }

		public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			base.Create(nativeCommandBarItemCollection, index);
			// The base Create can leave _menu null, and then there is nothing to style.
			if (_menu == null)
			{
				return;
			}

			_menu.DropDownArrowStyle = DropDownArrowStyle.Standard;
		}

	    private class DummyStaticAction : IAction
	    {
	        private readonly LicensedFeatureCondition _licensedFeatureCondition;
	        private bool _enabled;
	        private string _toolTipText;

	        public DummyStaticAction(string id, string licensedFeature = null)
	        {
	            Id = id;
	            Enabled = true;
	            Available = true;
	            // A null or empty feature name means no condition, so LicenseCheckFailed is always
	            // false.
	            _licensedFeatureCondition = string.IsNullOrEmpty(licensedFeature) ? null : new LicensedFeatureCondition(licensedFeature);
	        }

	        public void Init()
	        {}

	        public void Execute()
	        {
	            throw new NotSupportedException();
	        }

	        public event EventHandler<Garletor.Platform.Interfaces.CommandBars.ActionPropertyChangedEventArgs> PropertyChanged;

	        public string Id { get; set; }

	        public string Text { get; set; }

	        public Icon Icon { get; set; }

	        public bool Available { get; set; }

	        public ActionStyle Style { get; set; }

	        public ActionSize Size { get; set; }

	        public bool Checked { get; set; }

	        public string ActionGroup { get; set; }

	        public Color FontColor { get; set; }

	        public Color BackgroundColor { get; set; }

	        public Color HoverBackgroundColor { get; set; }

	        public bool Bold { get; set; }

	        public bool Enabled
	        {
	            // The action counts as enabled only when it is set enabled and the license check
	            // passes. The stored flag is kept, so the action is enabled again once the license
	            // allows it.
	            get => _enabled && !LicenseCheckFailed;
	            set
	            {
	                if (_enabled == value)
	                {
	                    return;
	                }

	                _enabled = value;
	            }
	        }

	        public string ToolTipText
	        {
	            // While the license check fails, the upgrade message is shown in place of the
	            // stored tooltip, which stays unchanged.
	            get => LicenseCheckFailed ? StringResources.FeatureNotAvailable_PleaseUpgradeLicense : _toolTipText;
	            set
	            {
	                if (_toolTipText == value)
	                {
	                    return;
	                }

	                _toolTipText = value;
	            }
	        }

	        private bool LicenseCheckFailed
	        {
	            get
	            {
	                if (_licensedFeatureCondition == null)
	                {
	                    return false;
	                }

	                // The condition is refreshed on each read, so Enabled and ToolTipText follow
	                // the current license state and do not use a cached result.
	                _licensedFeatureCondition.Update();
	                return !_licensedFeatureCondition.Value;
	            }
	        }
	    }
	}
}
