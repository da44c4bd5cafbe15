/*
 * Groups one main category with its subcategories; the add and remove methods skip duplicates and
 * absent items instead of failing.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
    public class CategoryEntryItem
    {
        private readonly Category _mainCategory;
        private readonly IList<Category> _subCategories = new List<Category>();

        public CategoryEntryItem(Category mainCategory)
        {
            _mainCategory = mainCategory;
        }

        public Category MainCategory
        {
            get { return _mainCategory; }
        }

        /// <summary>
        /// Returns the live list, so adding through it bypasses the duplicate check in
        /// AddSubCategory.
        /// </summary>
        public IList<Category> SubCategories
        {
            get { return _subCategories; }
        }

        public void AddSubCategory(Category subCategory)
        {
            // Category does not override Equals, so this compares references; two distinct
            // instances with equal values are both kept.
            if (!_subCategories.Contains(subCategory))
            {
                _subCategories.Add(subCategory);
            }
        }

        public void RemoveSubCategory(Category subCategory)
        {
            // Removing a category that is not in the list does nothing.
            if (_subCategories.Contains(subCategory))
            {
                _subCategories.Remove(subCategory);
            }
        }
    }
}
