/*
 * Category entry for a multi-select combo box that shows its Name as text and whose Clone copies
 * Id, Name and ParentCategoryID into a new instance.
 */
using System;

namespace Garletor.AppStoreIntegration.Model
{
    public class CategoryDetails : EnhancedComboBox.MultiSelectModel
    {
        public String Name { get; set; }

        public int? ParentCategoryID { get; set; }

		public override string ToString()
		{
			return Name;
		}

		public CategoryDetails Clone()
		{
			return new CategoryDetails
			{
				Id = Id,
				Name = Name,
				ParentCategoryID = ParentCategoryID
			};
		}
	}
}
