/*
 * Turns a flags mask of dialog buttons into an ordered list of button models for a message box
 * border, and reports which one was pressed. The constructor filters the mask through AddButtons
 * into BorderButtonModels; each model's CommandParameter comes back through ButtonCommand, whose
 * handler stores it in SelectedButton and raises ButtonClicked. A listener such as
 * MessageDialogViewModel subscribes to ButtonClicked and reads SelectedButton in its handler, so
 * the field means something only once the event has fired.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;

namespace Garletor.Platform.UI.Dialogs
{
    public class ButtonsBorderViewModel
    {
        /// <summary>
        /// Bitwise combination of Buttons values chosen by the caller; it is read only while the
        /// constructor builds the list, so showing a different set of buttons means creating a new
        /// instance.
        /// </summary>
        private readonly Buttons _buttons;

        public ButtonsBorderViewModel(Buttons buttons)
        {
            _buttons = buttons;
            // The collection must exist before AddButtons runs, because every AddButton call
            // appends to it.
            BorderButtonModels = new ObservableCollection<ButtonModel>();
            AddButtons();
            // OnButtonCommand receives the Buttons value that the pressed button passes as its
            // command parameter.
            ButtonCommand = new RelayCommand<Buttons>(OnButtonCommand);
        }

        /// <summary>
        /// Raised after SelectedButton has been set, so handlers can read it directly.
        /// </summary>
        public event EventHandler ButtonClicked;

        /// <summary>
        /// Holds the last pressed button; it keeps its default value until a click arrives while
        /// ButtonClicked has a subscriber.
        /// </summary>
        public Buttons SelectedButton;

        private void OnButtonCommand(Buttons btnType)
        {
            // With no subscriber the click is dropped entirely and SelectedButton is not updated
            // either.
            if (ButtonClicked != null)
            {
                SelectedButton = btnType;
                ButtonClicked.Raise(this);
            }
        }

        /// <summary>
        /// Collection of buttons with defined order in the message box
        /// </summary>
        public ICollection<ButtonModel> BorderButtonModels { get; set; }

        /// <summary>
        /// Binding <see cref="ICommand"/> that is used as signal that a command was fired
        /// </summary>
        public ICommand ButtonCommand { get; }

        /// <summary>
        /// The order of these calls is the display order, regardless of how the mask was written;
        /// for example a mask of Cancel | Yes | No yields Yes, No, Cancel.
        /// </summary>
        private void AddButtons()
        {
            AddButton(Buttons.OK);
            AddButton(Buttons.Close);
            AddButton(Buttons.Apply);
            AddButton(Buttons.IgnoreAll);
            AddButton(Buttons.Help);
            AddButton(Buttons.Yes);
            AddButton(Buttons.No);
            AddButton(Buttons.YesToAll);
            AddButton(Buttons.NoToAll);
            AddButton(Buttons.AddReferenceFile);
            AddButton(Buttons.AddSourceFile);
            // Cancel is added last, so whenever it is in the mask it is the final model in the
            // list.
            AddButton(Buttons.Cancel);
        }

        /// <summary>
        /// Displays only the buttons as defined in <see cref="MessageDialogViewModel"/> in this order: 
        /// Ok | Close | Apply | Ignore All | Help | Yes | No | Yes To All | No To All | Add New Reference File | Add New Source File | Cancel
        /// </summary>
        private void AddButton(Buttons buttonType)
        {
            // Skips any button not set in the mask: with a mask of OK | Cancel and buttonType Yes,
            // (OK | Cancel) & Yes is None, so nothing is added. A mask of None therefore leaves
            // the collection empty.
            if ((_buttons & buttonType) == Buttons.None)
            {
                return;
            }

            // Each case adds one model: Content is the localized caption, CommandParameter is the
            // value handed back through ButtonCommand, Id is a fixed identifier string, and
            // IsDefault and IsCancel mark the default and cancel buttons. A value with no case
            // adds nothing.
            switch (buttonType)
            {
                // Close carries neither the default nor the cancel flag, unlike Cancel.
                case Buttons.Close:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_CloseButton,
                                                   CommandParameter = Buttons.Close,
                                                   IsDefault = false,
                                                   IsCancel = false,
                                                   Id = "MessageDialogCloseButton"
                });
                    break;

                // Apply is flagged as default, like OK, Yes and the two add-file buttons; a mask
                // holding several of these yields several models with IsDefault set.
                case Buttons.Apply:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_ApplyButton,
                                                   CommandParameter = Buttons.Apply,
                                                   IsDefault = true,
                                                   IsCancel = false,
                                                   Id = "MessageDialogApplyButton"
                                               });
                    break;
                // NoToAll is flagged as cancel, as are No and Cancel.
                case Buttons.NoToAll:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_NoToAllButton,
                                                   CommandParameter = Buttons.NoToAll,
                                                   IsDefault = false,
                                                   IsCancel = true,
                                                   Id = "MessageDialogNoToAllButton"
                });
                    break;
                // The caption comes from the AddNewReference resource, while the value handed back
                // to the caller stays AddReferenceFile.
                case Buttons.AddReferenceFile:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_AddNewReference,
                                                   CommandParameter = Buttons.AddReferenceFile,
                                                   IsDefault = true,
                                                   IsCancel = false,
                                                   Id = "MessageDialogAddReferenceFileButton"
                    });
                    break;
                // OK is flagged as default and appears first whenever it is in the mask.
                case Buttons.OK:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_OkButton,
                                                   CommandParameter = Buttons.OK,
                                                   IsDefault = true,
                                                   IsCancel = false,
                                                   Id = "MessageDialogOkButton"
                });
                    break;
                // IgnoreAll carries neither the default nor the cancel flag.
                case Buttons.IgnoreAll:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_IgnoreAllButton,
                                                   CommandParameter = Buttons.IgnoreAll,
                                                   IsDefault = false,
                                                   IsCancel = false,
                                                   Id = "MessageDialogIgnoreAllButton"
                });
                    break;
                // Pressing this one, like Close, makes MessageDialogViewModel leave the stored
                // DontAskAgain choice untouched.
                case Buttons.Cancel:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_CancelButton,
                                                   CommandParameter = Buttons.Cancel,
                                                   IsDefault = false,
                                                   IsCancel = true,
                                                   Id = "MessageDialogCancelButton"
                });
                    break;
                // Help is the only model here built without an Id.
                case Buttons.Help:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_HelpButton,
                                                   CommandParameter = Buttons.Help,
                                                   IsDefault = false,
                                                   IsCancel = false,
                                               });
                    break;

                // Yes is flagged as default; with OK | Yes both models carry IsDefault.
                case Buttons.Yes:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_YesButton,
                                                   CommandParameter = Buttons.Yes,
                                                   IsDefault = true,
                                                   IsCancel = false,
                                                   Id = "MessageDialogYesButton"
                });
                    break;
                // No is flagged as cancel, so a Yes | No mask gives one default and one cancel
                // button.
                case Buttons.No:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_NoButton,
                                                   CommandParameter = Buttons.No,
                                                   IsDefault = false,
                                                   IsCancel = true,
                                                   Id = "MessageDialogNoButton"
                });
                    break;
                // YesToAll carries neither flag, unlike its counterpart NoToAll.
                case Buttons.YesToAll:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_YesToAllButton,
                                                   CommandParameter = Buttons.YesToAll,
                                                   IsDefault = false,
                                                   IsCancel = false,
                                                   Id = "MessageDialogYesToAllButton"
                });
                    break;
                // The caption comes from the AddNewSource resource; the value handed back stays
                // AddSourceFile.
                case Buttons.AddSourceFile:
                    BorderButtonModels.Add(new ButtonModel
                                               {
                                                   Content = StringResources.ButtonBorder_AddNewSource,
                                                   CommandParameter = Buttons.AddSourceFile,
                                                   IsDefault = true,
                                                   IsCancel = false,
                                                   Id = "MessageDialogAddSourceFileButton"
                    });
                    break;
            }
        }
    }
}
