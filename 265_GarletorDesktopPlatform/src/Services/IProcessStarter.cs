namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Starts programs and opens files and web pages with the program the system associates.
	/// </summary>
	public interface IProcessStarter
	{
		/// <summary>
		/// Starts <paramref name="fileName"/> (a program, a document or a folder) through the shell.
		/// </summary>
		void Start(string fileName);

		/// <summary>
		/// Opens a document with its associated program; offers "Open with" when none is.
		/// </summary>
		void OpenFile(string filePath);

		/// <summary>
		/// Opens an address (a web page or a folder) in the default browser or file manager.
		/// </summary>
		void StartBrowser(string url);
	}
}
