/*
 * Chooses a WPF data template for a boxed KeyValuePair of FieldPairContainer and
 * TranslationProviderContainer by the key's FieldValueType, returning one of six template
 * properties set from outside, usually in XAML. It follows the same mapping as the editing
 * selector but holds its own separate set of templates. Null items and unlisted field types go to
 * the base selector.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.DataLayer;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.Utilities.TWindow.Selectors
{
    public class FieldUpdateTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MultiplePicklistTemplate { get; set; }

        public DataTemplate IntegerTemplate { get; set; }

        public DataTemplate DateTimeTemplate { get; set; }

        public DataTemplate MultiplyStringTemplate { get; set; }

        public DataTemplate SingleStringTemplate { get; set; }

        public DataTemplate SinglePicklistTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {

            if (item == null)
            {
                return base.SelectTemplate(item, container);
            }
            // The cast throws InvalidCastException unless the item is exactly this pair type, and
            // the value half is unused afterwards.
            var keyValue = (KeyValuePair<FieldPairContainer, TranslationProviderContainer>)item;

            var tpContainer = keyValue.Key;

            // A MultiplePicklist key gets MultiplePicklistTemplate, an Integer key gets
            // IntegerTemplate, and so on down the list; a property that was never assigned yields
            // null.
            if (tpContainer.FieldValueType == FieldValueType.MultiplePicklist)
            {
                return MultiplePicklistTemplate;
            }

            if (tpContainer.FieldValueType == FieldValueType.Integer)
            {
                return IntegerTemplate;
            }
            if (tpContainer.FieldValueType == FieldValueType.DateTime)
            {
                return DateTimeTemplate;
            }
            if (tpContainer.FieldValueType == FieldValueType.MultipleString)
            {
                return MultiplyStringTemplate;
            }
            if (tpContainer.FieldValueType == FieldValueType.SingleString)
            {
                return SingleStringTemplate;
            }
            if (tpContainer.FieldValueType == FieldValueType.SinglePicklist)
            {
                return SinglePicklistTemplate;
            }

            // The base DataTemplateSelector returns null by default.
            return base.SelectTemplate(item, container);
        }
    }
}
