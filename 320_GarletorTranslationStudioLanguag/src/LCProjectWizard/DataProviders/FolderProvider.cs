/*
 * Loads the folders the user may access, with paths and permissions, and turns the flat list into
 * a single Location tree for the wizard. GetFolders makes the service call and, when any folders
 * came back, CreateFolderHierarchy hangs folders level by level, by path length, under the folder
 * that has no path. When a folder's direct parent is not yet in the tree, FindParentFolder inserts
 * ".." placeholder nodes for the missing ancestors. The raw response is returned alongside the
 * tree so callers can reuse it.
 */
using Garletor.ApiClientSdk.Folders;
using Garletor.ApiClientSdk.Folders.Models;
using Garletor.ApiClientSdk.Folders.QueryParameters;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
	public class FolderProvider : IFolderProvider
	{
		private readonly IFolderService _folderServiceClient;

		public FolderProvider(IFolderService folderServiceClient)
		{
			_folderServiceClient = folderServiceClient;
		}

		public async Task<Tuple<ObservableCollection<Location>, FoldersResponse>> GetFolders(List<string> permissions)
		{
			var locations = new ObservableCollection<Location>();
			var response = await _folderServiceClient.ListFoldersAsync(new FolderQueryParameters
			{
				ShowPath = true,
				Permissions = permissions,
				ShowPermissions = true
			});

			// With no folders the locations collection is returned empty.
			if (response.TotalCount != 0)
			{
				CreateFolderHierarchy(locations, response);
			}

			return new Tuple<ObservableCollection<Location>, FoldersResponse>(locations, response);
		}

		private void CreateFolderHierarchy(ObservableCollection<Location> locations, FoldersResponse response)
		{
			var folders = response.Folders.ToList();

			// find folder root
			var folder = folders.FirstOrDefault(f => f.Path == null);
			Location root = new Location
			{
				Name = folder.Name,
				Id = folder.Id,
				Permissions = folder.Permissions.ToList(),
				IsExpanded = true
			};

			//remove root from list
			folders.Remove(folder);

			// Level is the path length: folders whose Path has one entry are placed first, then
			// those with two, and so on, so a parent present in the list is in the tree before its
			// children are attached.
			int level = 1;

			//as long as we have folders which are not added to hierarchy
			while (folders.Count > 0)
			{
				var currentFoldersHierarchy = folders.Where(f => f.Path != null && f.Path.Count == level).ToList();

				// Removing from folders inside ForEach works because the loop walks
				// currentFoldersHierarchy, a separate list made by ToList.
				currentFoldersHierarchy.ForEach(f => {

					// f.Location holds the id of the direct parent folder; the lookup searches
					// every node built so far, not only the previous level.
					var parentLocation = root.GetNodeAndDescendants().FirstOrDefault(p => p.Id.Equals(f.Location));

					if (parentLocation == null)
					{
						//find parent recursively until we find it in current locations tree
						 parentLocation = FindParentFolder(f, root);
					}

					parentLocation.AddChildrenLocaton(new Location
					{
						Name = f.Name,
						Id = f.Id,
						Permissions = f.Permissions.ToList(),
						IsExpanded = true
					});

					//remove folder after it is added to the hierarchy
					folders.Remove(f);
				});

				//increase level
				level++;
			}

			//rename root after hierarchy is built
			root.Name = "Root";

			locations.Add(root);
		}

		/// <summary>
		/// Walks currentFolder.Path from its last entry to its first. An entry already in the tree
		/// becomes the attach point, and an entry not in the tree is added as a ".." child of the
		/// previous attach point and becomes the new one. For Path [P1, P2] with only P2 in the
		/// tree, P2 becomes the attach point and P1 is added under it. The direct parent is then
		/// looked up again in the grown tree.
		/// </summary>
		private Location FindParentFolder(Folder currentFolder, Location root)
		{
			var numberOfPaths = currentFolder.Path.Count();
			Location lastParentLocation = null;

			for (int i = numberOfPaths; i > 0; i--)
			{
				var currentParent = currentFolder.Path.ElementAtOrDefault(i - 1);

				var parentLocation = root.GetNodeAndDescendants().FirstOrDefault(p => p.Id.Equals(currentParent.Id));
				if (parentLocation != null)
				{
					lastParentLocation = parentLocation;
				}
				else
				{
					// Placeholder nodes carry no permissions, only the ancestor id.
					Location newLocation = new Location
					{
						Name = "..", //no need to set name since parent folder is forbidden for users
						Id = currentParent.Id,
						IsExpanded = true
					};
					lastParentLocation.AddChildrenLocaton(newLocation);
					lastParentLocation = newLocation;
				}
			}

			return root.GetNodeAndDescendants().FirstOrDefault(p => p.Id.Equals(currentFolder.Location));
		}
	}
}
