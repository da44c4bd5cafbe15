using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
    //
    //This is the file that is used to write the bookmarks into	
    //
    [XmlRoot("Bookmarks", Namespace = "http://www.plugins.example")]
	public class BookmarksFile
    {
		/// <summary>
		/// The serializer runs this constructor, so an XML file without these elements yields an
		/// empty list and a default config rather than null.
		/// </summary>
		public BookmarksFile()
		{
			Bookmarks = new List<Bookmark>();
            Config = new BooksmarksConfig();
		}

        public List<Bookmark> Bookmarks { get; set; }
        public BooksmarksConfig Config{ get; set; }
    }
}
