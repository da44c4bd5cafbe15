/*
 * Fetches the folders the user may see for the given permissions and builds them into a
 * single-rooted Location tree for the project wizard. GetFolders calls the service, and
 * CreateFolderHierarchy attaches folders level by level. It uses the length of each folder's Path
 * as its depth and its Location as its parent id. When a parent is not yet in the tree,
 * FindParentFolder rebuilds the missing ancestors from the Path with placeholder nodes. The raw
 * response is returned alongside the tree.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models.Folders;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class FolderProvider : IFolderProvider
    {
        /// <summary>
        /// Name given to placeholder nodes that stand in for ancestors absent from the response.
        /// </summary>
        private const string TEMP_LOCATION_NAME = "..";

        private readonly IStudioBFFService _studioBffService;

        public FolderProvider(IStudioBFFService studioBFFService)
        {
            _studioBffService = studioBFFService;
        }

        public async Task<Tuple<ObservableCollection<Location>, FoldersModelResponse>> GetFolders(List<string> permissions)
        {
            var locations = new ObservableCollection<Location>();
            var foldersResponse = await _studioBffService.GetFoldersAsync(permissions);

            // With no items the tree is not built, and the returned collection holds no root.
            if (foldersResponse.ItemsCount != 0)
            {
                CreateFolderHierarchy(locations, foldersResponse);
            }

            return new Tuple<ObservableCollection<Location>, FoldersModelResponse>(locations, foldersResponse);
        }

        private void CreateFolderHierarchy(ObservableCollection<Location> locations, FoldersModelResponse response)
        {
            // Works on a copy of the items so folders can be removed as they are placed, and the
            // loop below runs until this list is empty.
            var folders = response.Items.ToList();
            //get root folder
            var rootFolder = folders.FirstOrDefault(folder => !folder.Path.Any() && folder.Location == null);

            //start building the tree hierarchy starting from root folder
            var root = new Location
            {
                Name = rootFolder.Name,
                Id = rootFolder.Id,
                Permissions = rootFolder.Permissions.ToList(),
                IsExpanded = true,
            };
            // The root is removed before the loop so that only its descendants are matched against
            // levels.
            folders.Remove(rootFolder);

            var level = 1;
            while (folders.Count > 0)
            {
                // Depth comes from the Path count. A folder with one Path entry is placed on pass
                // 1, directly under the root. One with two entries is placed on pass 2, once its
                // level-1 parent is already in the tree.
                var currentLevelFolders = folders.Where(f => f.Path != null && f.Path.Count == level).ToList();

                currentLevelFolders.ForEach(f =>
                {
                    //find parent folder
                    var parent = root.GetNodeAndDescendants().FirstOrDefault(p => p.Id.Equals(f.Location));
                    if (parent == null)
                    {
                        //if parent doesn't appear in the same level pane, check above levels
                        parent = FindParentFolder(f, root);
                    }
                    var folder = new Location
                    {
                        Name = f.Name,
                        Id = f.Id,
                        Permissions = f.Permissions.ToList(),
                        IsExpanded = true,
                    };
                    parent.AddChildrenLocaton(folder);
                    folders.Remove(f);
                });
                level++;
            }

            // The root is renamed only after the tree is built, so the name returned by the
            // service is not the one shown.
            root.Name = "Root";
            locations.Add(root);
        }

        /// <summary>
        /// Walks the folder's Path from its last entry back to its first. Ancestors already in the
        /// tree are reused, and for each missing one a ".." placeholder with that ancestor's id is
        /// added under the current node. The parent is then looked up by Location in the updated
        /// tree.
        /// </summary>
        private Location FindParentFolder(FolderModel currentFolder, Location root)
        {
            var parentsNumber = currentFolder.Path.Count();
            Location childLocation = null;
            for (int i = parentsNumber; i > 0; i--)
            {
                var currentParent = currentFolder.Path.ElementAtOrDefault(i - 1);
                var parent = root.GetNodeAndDescendants().FirstOrDefault(p => p.Id.Equals(currentParent.Id));
                if (parent != null)
                {
                    childLocation = parent;
                }
                else
                {
                    var tempLocation = new Location
                    {
                        Name = TEMP_LOCATION_NAME,
                        Id = currentParent.Id,
                        IsExpanded = true,
                    };
                    childLocation.AddChildrenLocaton(tempLocation);
                    childLocation = tempLocation;
                }
            }
            // Returns null if Location matches no node, even after placeholders were added.
            return root.GetNodeAndDescendants().FirstOrDefault(p => p.Id.Equals(currentFolder.Location));
        }
    }
}
