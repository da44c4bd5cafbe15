/*
 * Picks ItemsTemplate when the item is a TqeViewModel with at least one current or previous entry,
 * and NoItemsTemplate for anything else, including a null item.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.TQE
{
    [ExcludeFromCodeCoverage]
    internal class TqeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ItemsTemplate { get; set; }

        public DataTemplate NoItemsTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is TqeViewModel viewModel))
            {
                return NoItemsTemplate;
            }

            // Concat is lazy, so Any stops at the first entry found in either list.
            var tqeTotal = viewModel.TqeCurrentItems.Concat(viewModel.TqePreviousItems);

            if (!tqeTotal.Any())
            {
                return NoItemsTemplate;
            }
            return ItemsTemplate;
        }
    }
}
