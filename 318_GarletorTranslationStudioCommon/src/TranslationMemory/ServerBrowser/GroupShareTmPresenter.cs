/*
 * One shared instance records which resource groups to hide and answers visibility checks for
 * groups and translation memories. The group tree must first go through
 * TrackResourceGroupsToBeHidden, and until then everything counts as visible. Groups are only ever
 * added to the hidden set.
 */
using System;
using System.Collections.Generic;

using GARLETOR.ApiClientSDK.GS.Models;

using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	public class GroupShareTmPresenter : IGroupShareTmPresenter
	{
		readonly HashSet<Guid> _hiddenResourceGroups = new HashSet<Guid>();
		public static IGroupShareTmPresenter Instance { get; }

		static GroupShareTmPresenter()
		{
			Instance = new GroupShareTmPresenter();
		}

		private GroupShareTmPresenter(){}

		public void TrackResourceGroupsToBeHidden(ResourceGroup resourceGroup)
		{
			// Hides groups of type "RG" described as "implicit". The recursion still visits their
			// children.
			if (resourceGroup.ResourceGroupType == "RG" && resourceGroup.Description == "implicit")
			{
				_hiddenResourceGroups.Add(resourceGroup.UniqueId);
			}

			foreach (var childGroup in resourceGroup.ChildResourceGroups)
			{
				TrackResourceGroupsToBeHidden(childGroup);
			}
		}

		public bool IsVisible(ResourceGroup resourceGroup)
		{
			return !_hiddenResourceGroups.Contains(resourceGroup.UniqueId);
		}

		public bool IsVisible(ServerBasedTranslationMemory tm)
		{
			// A TM with no owner stays visible.
			if (tm.OwnerId.HasValue)
			{
				return !_hiddenResourceGroups.Contains(tm.OwnerId.Value);
			}
			return true;
		}
	}
}
