/*
 * Category record for the multi-select combo box that adds a name and an optional parent id;
 * ToString shows the name, and Clone copies all three values into a new instance.
 */
namespace Garletor.AppStoreIntegration.Model
{
    public class CategoryDetails : EnhancedComboBox.MultiSelectModel
    {
        public string Name { get; set; }

        public int? ParentCategoryID { get; set; }

        public override string ToString() => Name;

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
