using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
	/// <summary>
	/// A collection of information on the file-based language resource group(s) for a
	/// file-based translation memory.
	/// </summary>
	public class LanguageResourceGroupInfoCollection : ReadOnlyCollection<IFileBasedLanguageResourceGroupInfo>
	{
      /// <summary>
      /// The list is wrapped, not copied, so later changes the caller makes to it show through this
      /// collection.
      /// </summary>
      internal LanguageResourceGroupInfoCollection(List<IFileBasedLanguageResourceGroupInfo> list)
			: base(list) {}

      public int IndexOf(string tmLanguageResourceGroupFilePath)
      {
        for (int i = 0; i < Count; i++)
        {
          // Object.Equals compares the paths ordinally and case-sensitively, and two nulls count
          // as a match; differently cased or relative paths to the same file are not found.
          if ((Object.Equals(this[i].FilePath, tmLanguageResourceGroupFilePath)))
          {
            return i;
          }
        }
        return -1;
      }
	}
}
