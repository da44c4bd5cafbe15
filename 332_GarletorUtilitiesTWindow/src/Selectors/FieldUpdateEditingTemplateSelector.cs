/*
 * Picks a WPF data template for an item that is a boxed KeyValuePair of FieldPairContainer and
 * TranslationProviderContainer, using the FieldValueType of the pair's key to choose one of six
 * template properties that are assigned from outside, usually in XAML. A null item or an unlisted
 * field type falls back to the base selector.
 */
using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.DataLayer;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.Utilities.TWindow.Selectors
{
    public class FieldUpdateEditingTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template property stays null until assigned, and SelectTemplate then returns null
        /// for that field type.
        /// </summary>
        public DataTemplate MultiplePicklistEditingTemplate { get; set; }

        public DataTemplate IntegerEditingTemplate { get; set; }

        public DataTemplate DateTimeEditingTemplate { get; set; }

        public DataTemplate MultiplyStringEditingTemplate { get; set; }
      
        public DataTemplate SingleStringEditingTemplate { get; set; } 

        public DataTemplate SinglePicklistEditingTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
           
            if (item == null)
            {
                return base.SelectTemplate(item, container);
            }
            // This unboxing cast throws InvalidCastException for any other item type, including a
            // pair with different type arguments.
            var keyValue = (KeyValuePair<FieldPairContainer,TranslationProviderContainer>)item;
            // Only the key decides the template; the TranslationProviderContainer value is never
            // read.
            var tpContainer = keyValue.Key;

            // Each check tests a distinct enum value, so at most one matches. For example, a
            // SingleString key fails the first four checks and gets SingleStringEditingTemplate.
            if (tpContainer.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.MultiplePicklist)
            {
                return MultiplePicklistEditingTemplate;
            }

            if (tpContainer.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.Integer)
            {
                return IntegerEditingTemplate;
            }
            if (tpContainer.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.DateTime)
            {
                return DateTimeEditingTemplate;
            }
            if (tpContainer.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.MultipleString)
            {
                return MultiplyStringEditingTemplate;
            }
            if (tpContainer.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.SingleString)
            {
                return SingleStringEditingTemplate;
            }
            if (tpContainer.FieldValueType == Garletor.LanguagePlatform.TranslationMemory.FieldValueType.SinglePicklist)
            {
                return SinglePicklistEditingTemplate;
            }

            // Any field type other than these six reaches the base selector.
            return base.SelectTemplate(item, container);
        }
    }

}
