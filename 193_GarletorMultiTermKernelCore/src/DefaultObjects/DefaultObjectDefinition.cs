using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Garletor.MultiTerm.Kernel.Core.DefaultObjects
{
	/// <summary>
	/// Default object definition holds information about a default object, as well as provides the location
	/// of the default object XML file.
	/// </summary>
	public class DefaultObjectDefinition
	{
		/// <summary>
		/// Only this library can create definitions. No argument is checked, so null values are
		/// stored as given.
		/// </summary>
		internal DefaultObjectDefinition(string name, string description, string fileName)
		{
			Name = name;
			Description = description;
			FileName = fileName;
		}

		/// <summary>
		/// The name of the default object
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// The description of the default object
		/// </summary>
		public string Description { get; private set; }

		/// <summary>
		/// The filename of the default object XML
		/// </summary>
		internal string FileName { get; private set; }

		/// <summary>
		/// Retrieves the contents of the default object XML file
		/// </summary>
		/// <returns>String containing the contents of the XML file</returns>
		public string GetContents()
		{
			// The resource name is this namespace prefix plus FileName, so FileName must match the
			// embedded file's name exactly, including its extension.
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.MultiTerm.Kernel.Core.DefaultObjects." + FileName))
			using (StreamReader reader = new StreamReader(stream, Encoding.Unicode))
			{
				// The reader assumes UTF-16 little-endian text unless the stream starts with a
				// byte order mark, which takes precedence.
				return reader.ReadToEnd();
			}
		}
	}
}
