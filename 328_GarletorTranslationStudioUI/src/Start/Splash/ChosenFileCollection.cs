/*
 * Keeps the files picked on the start screen in an ordered, editable list and hands them on as
 * plain paths. Every collection member forwards straight to the private list, so order and
 * duplicates behave as they do in a List.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
	public class ChosenFileCollection : IChosenFileCollection
    {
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

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Maps each file to its FullPath in list order, so two files give a two-element array and
		/// an empty collection gives an empty array.
		/// </summary>
		public string[] ConvertToPathArray()
		{
			return _listOfFiles.Select(filePath => filePath.FullPath).ToArray();
		}
    }
}
