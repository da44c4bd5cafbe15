/*
 * Collects the files picked on the start screen as an editable collection of IChosenFile entries.
 * Every collection member forwards unchanged to one inner list, so items keep insertion order and
 * duplicates are allowed. ConvertToPathArray then turns the collection into a plain array of full
 * paths.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Start.Splash;

namespace Garletor.TranslationStudio.Start
{
	public class ChosenFileCollection : ICollection<IChosenFile>, IEnumerable<IChosenFile>
	{
		/// <summary>
		/// Contains and Remove use the items' own equality, and Remove drops only the first match.
		/// </summary>
		private readonly IList<IChosenFile> _listOfFiles;

		public ChosenFileCollection()
		{
			_listOfFiles = new List<IChosenFile>();
		}

		public int Count => _listOfFiles.Count;

		public bool IsReadOnly => false;

		public void Add(IChosenFile item)
		{
			_listOfFiles.Add(item);
		}

		public void Clear()
		{
			_listOfFiles.Clear();
		}

		public bool Contains(IChosenFile item)
		{
			return _listOfFiles.Contains(item);
		}

		public void CopyTo(IChosenFile[] array, int arrayIndex)
		{
			_listOfFiles.CopyTo(array, arrayIndex);
		}

		public IEnumerator<IChosenFile> GetEnumerator()
		{
			return _listOfFiles.GetEnumerator();
		}

		public bool Remove(IChosenFile item)
		{
			return _listOfFiles.Remove(item);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public string[] ConvertToPathArray()
		{
			string[] resultArray = new string[_listOfFiles.Count];
			// Paths keep insertion order, and an empty collection gives an empty array; a null
			// item makes this projection throw.
			resultArray = _listOfFiles.Select(filePath => filePath.FullPath).ToArray();
			return resultArray;
		}
	}
}
