namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Pseudo dictionary
    /// </summary>
    public class PseudoDictionary
    {
        /// <summary>
        /// One entry per word length, each holding all loaded words of that length.
        /// </summary>
        private List<PseudoWord> _words;

        /// <summary>
        /// Gets or sets the pseudo words.
        /// </summary>
        /// <value>The words.</value>
        internal List<PseudoWord> PseudoWords
        {
            // Created on first use, so callers never see null.
            get
            {
                if (_words == null)
                {
                    _words = new List<PseudoWord>();
                }

                return _words;
            }

            set
            {
                _words = value;
            }
        }

        /// <summary>
        /// Gets the word of length.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        public PseudoWord GetWordOfLength(int length)
        {
            // Returns the first entry with the given length, or null if none exists. Each call is
            // a linear scan.
            PseudoWord match = null;
            foreach (PseudoWord i in this.PseudoWords)
            {
                if (i.WordLength == length)
                {
                    match = i;
                    break;
                }
            }

            return match;
        }

        /// <summary>
        /// Loads the words.
        /// </summary>
        /// <param name="languageFile">The language file.</param>
        public void LoadWords(string languageFile)
        {
            // Reads the file
            using (StringReader reader = new StringReader(languageFile))
            {
                // Reads all the lines
                string line = "";
                // ReadLine accepts "\n", "\r" and "\r\n" as line endings.
                while ((line = reader.ReadLine()) != null)
                {
                    // Trim the extra spaces
                    line = line.Trim();

                    // Check that the line contains a value
                    if (line != "")
                    {
                        // Determine the length of the word
                        int length = line.Length;

                        // Attempts to find this length of a word
                        PseudoWord newPseudoWord = this.GetWordOfLength(length);

                        // Createst a new PseudoWord entry
                        if (newPseudoWord == null)
                        {
                            // Creates a new object
                            newPseudoWord = new PseudoWord(length);

                            // Adds the pseudo word to the current dictionary
                            this.PseudoWords.Add(newPseudoWord);
                        }

                        // Add the word to the pseudo word
                        newPseudoWord.AddWord(line);
                    }
                }
            }
        }
    }
}
