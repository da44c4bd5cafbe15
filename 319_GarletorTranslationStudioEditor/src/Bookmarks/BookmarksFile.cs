/*
 * XML root of the bookmarks store, holding the bookmark list and the bookmark settings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	[XmlRoot("Bookmarks", Namespace = "http://www.vendor.example")]
	public class BookmarksFile
	{
		/// <summary>
		/// Both properties start as new objects, so a fresh file, or one deserialized without these
		/// elements, does not expose null here.
		/// </summary>
		public BookmarksFile()
		{
			Bookmarks = new List<Bookmark>();
			Config = new BooksmarksConfig();
		}
        
		public List<Bookmark> Bookmarks { get; set; }
        
		public BooksmarksConfig Config { get; set; }
	}
}
