using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation
{
	/// <summary>
	/// Implementation of word count information interface.
	/// </summary>
	public class WordCountInformation : AbstractProjectItem, IWordCountInformation
	{
		/// <summary>
		/// All counts come straight from the XML object. This wrapper computes nothing, so Total
		/// and Untranslated are not checked against the category counts.
		/// </summary>
		private Implementation.Xml.WordCountInformation _xmlWordCountInformation;

		/// <summary>
		/// Create new word information object, the specified project and xml information.
		/// </summary>
		/// <param name="project">Project to which the word count information belongs.</param>
		/// <param name="xmlWordCountInformation">Associated xml value for the word count information.</param>
		public WordCountInformation(Project project, Implementation.Xml.WordCountInformation xmlWordCountInformation) : base(project)
		{
			// The XML object is held by reference rather than copied, so later changes to it show
			// through this wrapper.
			_xmlWordCountInformation = xmlWordCountInformation;
		}

		#region Override base class

		/// <summary>
		/// Get the number of words in the Repetitions category.
		/// </summary>
		public int Repetitions { get { return _xmlWordCountInformation.Repetitions; } }
		/// <summary>
		/// Get the number of words in the Context TM category.
		/// </summary>
		public int MatchesContextTm { get { return _xmlWordCountInformation.MatchesContextTm; } }
		/// <summary>
		/// Get the number of words in the 100% TM category.
		/// </summary>
		public int Matches100 { get { return _xmlWordCountInformation.Matches100; } }
		/// <summary>
		/// Get the number of words in the 95-99% TM category.
		/// </summary>
		public int MatchesFuzzy1 { get { return _xmlWordCountInformation.MatchesFuzzy1; } }
		/// <summary>
		/// Get the number of words in the 85-94% TM category.
		/// </summary>
		public int MatchesFuzzy2 { get { return _xmlWordCountInformation.MatchesFuzzy2; } }
		/// <summary>
		/// Get the number of words in the 75-84% TM category.
		/// </summary>
		public int MatchesFuzzy3 { get { return _xmlWordCountInformation.MatchesFuzzy3; } }
		/// <summary>
		/// Get the number of words in the 50-74% TM category.
		/// </summary>
		public int MatchesFuzzy4 { get { return _xmlWordCountInformation.MatchesFuzzy4; } }
		/// <summary>
		/// Get the number of words in the No TM category.
		/// </summary>
		public int NoMatches { get { return _xmlWordCountInformation.NoMatches; } }
		/// <summary>
		/// Get the total number of words.
		/// </summary>
		public int Total { get { return _xmlWordCountInformation.Total; } }
		/// <summary>
		/// Get the total number of untranslated words.
		/// </summary>
		public int Untranslated { get { return _xmlWordCountInformation.Untranslated; } }

		#endregion

		/// <summary>
		/// Get the xml value of the word count information
		/// </summary>
		internal Implementation.Xml.WordCountInformation XmlWordCountInformation
		{
			get { return _xmlWordCountInformation; }
		}
	}
}
