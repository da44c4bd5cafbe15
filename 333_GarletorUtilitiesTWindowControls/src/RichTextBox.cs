/*
 * Extends the WPF rich text box with its own bindable Document dependency property and keeps the
 * base control's document in step with it. A descriptor watches the new property and copies each
 * new value into the base Document. When focus is lost, the binding source is updated by hand.
 * Unloaded detaches these handlers and Loaded attaches them again, so OnInitialized must have
 * created the descriptor before either event fires.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;

namespace Garletor.Utilities.TWindow.Controls
{
    public class RichTextBox : System.Windows.Controls.RichTextBox
    {
        /// <summary>
        /// Created in OnInitialized and shared by the Loaded and Unloaded handlers, which would
        /// throw on a null reference if they ran earlier.
        /// </summary>
        private DependencyPropertyDescriptor descriptor;

        public RichTextBox()
        {
            // With a limit of zero the undo stack keeps no entries, so undo and redo do nothing.
            UndoLimit = 0;
        }

        public RichTextBox(FlowDocument document): base(document)
        {
            UndoLimit = 0;
        }

        /// <summary>
        /// Hides the base property so that bindings and code using this type read and write
        /// DocumentProperty rather than the base control's property.
        /// </summary>
        public new FlowDocument Document
        {
            get { return (FlowDocument) GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        protected override void OnInitialized(EventArgs e)
        {
            // listen to document property change
            descriptor = DependencyPropertyDescriptor.FromProperty(DocumentProperty, typeof(RichTextBox));
            descriptor.AddValueChanged(this, OnDocumentPropertyChanged);

            LostFocus += RichTextBox_LostFocus;
            Unloaded += RichTextBox_Unloaded;
            Loaded += RichTextBox_Loaded;

            base.OnInitialized(e);
        }

        private void RichTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // re-attach handlers removed on Unloaded; removing first keeps a single subscription
            descriptor.RemoveValueChanged(this, OnDocumentPropertyChanged);
            descriptor.AddValueChanged(this, OnDocumentPropertyChanged);
            LostFocus -= RichTextBox_LostFocus;
            LostFocus += RichTextBox_LostFocus;
            Unloaded -= RichTextBox_Unloaded;
            Unloaded += RichTextBox_Unloaded;
        }

        /// <summary>
        /// Each value set on DocumentProperty, for example by a binding, is passed to the base
        /// control so that it becomes the displayed document.
        /// </summary>
        private void OnDocumentPropertyChanged(object obj, EventArgs args)
        {
            // update property
            base.Document = (FlowDocument) GetValue(DocumentProperty);
        }

        void RichTextBox_Unloaded(object sender, RoutedEventArgs e)
        {
            // Dropping the value-changed subscription stops the descriptor from holding on to this
            // control after it is unloaded.
            descriptor.RemoveValueChanged(this, OnDocumentPropertyChanged);
            LostFocus -= RichTextBox_LostFocus;
            Unloaded -= RichTextBox_Unloaded;

            // Forces a full collection and blocks the UI thread until pending finalizers finish,
            // each time the control unloads.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void RichTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            Binding binding = BindingOperations.GetBinding(this, DocumentProperty);
            if (binding == null) return;
            // Only the Default and LostFocus triggers reach the manual update. A binding with
            // PropertyChanged or Explicit returns here.
            if (binding.UpdateSourceTrigger != UpdateSourceTrigger.Default &&
                binding.UpdateSourceTrigger != UpdateSourceTrigger.LostFocus) return;

            // do a manual source update as RichTextBox
            // incorrectly sets UpdateSourceTrigger to "LostFocus" by default
            BindingOperations.GetBindingExpression(this, DocumentProperty).UpdateSource();
        }

        // =================================
        // Dependency Property and Callbacks
        // =================================

        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register("Document", typeof(FlowDocument), typeof(RichTextBox),
            new PropertyMetadata(null));
    }
}
