/*
 * Selects a WPF data template for a FieldPairContainer by its FieldValueType, returning one of six
 * template properties set from outside, usually in XAML. Unlike the two field-update selectors,
 * the item is the container itself rather than a key/value pair. Null items and unlisted field
 * types go to the base selector.
 */
using Garletor.Utilities.TWindow.DataLayer;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.Utilities.TWindow.Selectors
{
    public class FilterFieldTemplateSelector : DataTemplateSelector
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
            // This is a reference cast, so any non-null item that is not a FieldPairContainer
            // throws InvalidCastException.
            var keyValue = (FieldPairContainer)item;

            // The checks compare against distinct enum values, so their order does not change the
            // result. For example, a DateTime field fails the first two checks and returns
            // DateTimeTemplate.
            if (keyValue.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.MultiplePicklist)
            {
                return MultiplePicklistTemplate;
            }

            if (keyValue.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.Integer)
            {
                return IntegerTemplate;
            }
            if (keyValue.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.DateTime)
            {
                return DateTimeTemplate;
            }
            if (keyValue.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.MultipleString)
            {
                return MultiplyStringTemplate;
            }
            if (keyValue.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.SingleString)
            {
                return SingleStringTemplate;
            }
            if (keyValue.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.SinglePicklist)
            {
                return SinglePicklistTemplate;
            }

            // Field types outside these six reach the base selector, whose default returns null.
            return base.SelectTemplate(item, container);
        }
    }
}
