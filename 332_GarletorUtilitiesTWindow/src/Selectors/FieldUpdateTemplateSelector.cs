/*
 * Chooses the WPF data template for a row of field-update data according to the kind of field in
 * the row. Each template is assigned through its own property. A null item, or a field kind with
 * no matching template, falls back to the base selector's choice.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.DataLayer;

namespace Garletor.Utilities.TWindow.Selectors
{
    /// <summary>
    ///     Template selector that selects proper DataTempalte depending on FieldValueType.
    /// </summary>
    public class FieldUpdateTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MultiplePicklistTemplate { get; set; }

        public DataTemplate IntegerTemplate { get; set; }

        public DataTemplate DateTimeTemplate { get; set; }

        public DataTemplate MultiplyStringTemplate { get; set; }

        public DataTemplate SingleStringTemplate { get; set; }

        public DataTemplate SinglePicklistTemplate { get; set; }

        /// <summary>
        ///     Selects DataTemlate depending on FieldValueType.
        /// </summary>
        /// <param name="item">source content.</param>
        /// <param name="container">parent.</param>
        /// <returns>Datatemplate based on field value type.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                // A null item yields the base selector's result.
                return base.SelectTemplate(item, container);
            }

            // Non-null items must be boxed KeyValuePair<FieldPairContainer,
            // TranslationProviderContainer> values; any other type fails this unboxing cast with
            // InvalidCastException.
            var pair = (KeyValuePair<FieldPairContainer, TranslationProviderContainer>)item;
            var fieldPair = pair.Key;

            // Multiple picklist.
            if (fieldPair.FieldValueType == FieldValueType.MultiplePicklist)
            {
                // Each check compares against a single FieldValueType, so at most one matches; a
                // template property left unset makes this return null.
                return MultiplePicklistTemplate;
            }

            // Integer.
            if (fieldPair.FieldValueType == FieldValueType.Integer)
            {
                return IntegerTemplate;
            }

            // Date.
            if (fieldPair.FieldValueType == FieldValueType.DateTime)
            {
                return DateTimeTemplate;
            }

            // Multiple string.
            if (fieldPair.FieldValueType == FieldValueType.MultipleString)
            {
                return MultiplyStringTemplate;
            }

            // Single string.
            if (fieldPair.FieldValueType == FieldValueType.SingleString)
            {
                return SingleStringTemplate;
            }

            // Single picklist.
            if (fieldPair.FieldValueType == FieldValueType.SinglePicklist)
            {
                return SinglePicklistTemplate;
            }

            // A FieldValueType with no template property here falls back to the base choice.
            return base.SelectTemplate(item, container);
        }
    }
}
