/*
 * Holds one feedback category as a node in a tree: its id, name and description, its child
 * categories, and a map from score names to integer values.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    public class CategoryDetails
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<CategoryDetails> SubCategories { get; set; }
        public Dictionary<string, int> Scores { get; set; }
    }
}
