/*
 * Implements a split-button command bar menu whose own state lives in a private placeholder action
 * rather than in a real command. Each overridden property reads from or writes to that
 * placeholder, and every setter then calls Update with the matching ActionProperties value so the
 * base menu can refresh its native tool. Create defers to the base class and then switches the
 * built menu to a split-button arrow. The placeholder does nothing when executed, but it can gate
 * Enabled and the tooltip on a licensed feature.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.Implementation.Conditions;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.WinForms
{
    internal class IgCommandBarMenu : IgAbstractCommandBarActionMenu, ICommandBarMenu
    {        
        private readonly DummyStaticAction _action;

		public IgCommandBarMenu(IStudioWindow window, CommandBarMenuProperties properties, IEnumerable<IAction> subActions)
            : base(window, properties.Id, subActions)
        {            
            // The placeholder takes the id, licensed feature, text, icon, tooltip and size from
            // the properties, and it starts out enabled and available.
            _action = new DummyStaticAction(properties.Id, properties.LicenseFeature)
                          {
                              Text = properties.Text,
                              Icon = properties.Icon,
                              ToolTipText = properties.TooTip,
                              Size = properties.Size
                          };
        }


        #region implemented abstract members of AbstractCommandBarAction

        public override string Text
        {
            get => _action.Text;
            set
            {
                _action.Text = value; ;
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

        /// <summary>
        /// Visible maps onto the placeholder's Available flag.
        /// </summary>
        public override bool Visible
        {
            get => _action.Available; 
            set
            {
                _action.Available = value; ;
                Update(ActionProperties.Available);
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
        /// Executing the menu item itself has no effect.
        /// </summary>
        public override void Execute()
        {}
        #endregion        

        #region overriden abstract members of AbstractCommandBarActionMenu

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            base.Create(nativeCommandBarItemCollection, index);

            // The base Create can leave _menu null, and then there is no native tool to restyle.
            if (_menu == null)
            {
                return;
            }

            _menu.DropDownArrowStyle = DropDownArrowStyle.SplitButton;
        }
        #endregion
        private class DummyStaticAction : IStaticAction
        {
            public DummyStaticAction(string id, string licensedFeature = null)
            {
                Id = id;
                Enabled = true;
                Available = true;
                // A null or empty feature name means no license gating, so LicenseCheckFailed then
                // always reports false.
                _licensedFeatureCondition = string.IsNullOrEmpty(licensedFeature)
                                                ? null
                                                : new LicensedFeatureCondition(licensedFeature);
            }

            public void Init(IStudioWindow window)
            {
            }

            public void Execute()
            {
            }

            public event EventHandler<ActionPropertyChangedEventArgs> PropertyChanged;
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
                // A failed license check forces false even when _enabled is true, and the
                // condition is re-evaluated on each read.
                get => _enabled && !LicenseCheckFailed;
                set
                {
                    if (_enabled != value)
                    {
                        _enabled = value;
                    }
                }
            }

            public string ToolTipText
            {
                get
                {
                    // When the license check fails, the stored tooltip is replaced by the
                    // FeatureNotAvailable_PleaseUpgradeLicense resource string.
                    if (LicenseCheckFailed)
                    {
                        return StringResources.FeatureNotAvailable_PleaseUpgradeLicense;
                    }

                    return _toolTipText;
                }
                set
                {
                    if (_toolTipText != value)
                    {
                        _toolTipText = value;
                    }
                }
            }

            private bool LicenseCheckFailed
            {
                get
                {
                    if (_licensedFeatureCondition == null)
                        return false;

                    // Update refreshes the condition before Value is read, so each check reflects
                    // the current license state rather than the state at construction.
                    _licensedFeatureCondition.Update();
                    return !_licensedFeatureCondition.Value;
                }
            }

            private readonly LicensedFeatureCondition _licensedFeatureCondition;
            private bool _enabled;
            private string _toolTipText;
        }
    }
}
