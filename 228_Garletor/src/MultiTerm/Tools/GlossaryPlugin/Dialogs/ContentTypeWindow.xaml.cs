using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Dialogs
{
    /// <summary>
    /// Asks for the content of descriptive fields (text, boolean, date, media, number or picklist) and, for a
    /// picklist, its values (one a line). The caller sets the content and values it starts with; OK gives them back.
    /// </summary>
    public partial class ContentTypeWindow : Window
    {
        private static readonly FieldDefinition.tFieldContent[] Contents =
        {
            FieldDefinition.tFieldContent.Text, FieldDefinition.tFieldContent.Bool, FieldDefinition.tFieldContent.Date,
            FieldDefinition.tFieldContent.Media, FieldDefinition.tFieldContent.Number, FieldDefinition.tFieldContent.Picklist
        };

        public ContentTypeWindow()
        {
            InitializeComponent();
            cmbContent.ItemsSource = Contents;
            Loaded += (sender, e) =>
            {
                cmbContent.SelectedItem = Contents.Contains(ContentType) ? ContentType : FieldDefinition.tFieldContent.Text;
                txtPicklist.Text = string.Join(Environment.NewLine, PicklistValues);
            };
        }

        /// <summary>
        /// Unknown until the caller sets it.
        /// </summary>
        public FieldDefinition.tFieldContent ContentType { get; set; } = FieldDefinition.tFieldContent.Unknown;

        public List<string> PicklistValues { get; } = new List<string>();

        private void cmbContent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var picklist = (FieldDefinition.tFieldContent?)cmbContent.SelectedItem == FieldDefinition.tFieldContent.Picklist;
            lblPicklist.Visibility = txtPicklist.Visibility = picklist ? Visibility.Visible : Visibility.Collapsed;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            ContentType = (FieldDefinition.tFieldContent)cmbContent.SelectedItem;
            PicklistValues.Clear();
            if (ContentType == FieldDefinition.tFieldContent.Picklist)
            {
                PicklistValues.AddRange(txtPicklist.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(value => value.Trim()).Where(value => value.Length > 0).Distinct());
            }
            DialogResult = true;
        }
    }
}
