/*
 * Holds one language's word list grouped by word length: LoadWords reads the resource text line by
 * line, trims each line, skips empty ones and files the rest under their character count, adding
 * one PseudoWord per distinct length to both the length lookup and PseudoWords in first-seen
 * order. PseudoWords.Count is therefore the number of distinct lengths, not of words.
 * GetWordOfLength reads the lookup, so LoadWords must run first.
 */
using System.Collections.Generic;
using System.IO;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    public class PseudoDictionary
    {

        private List<PseudoWord> _words;
        /// <summary>
        /// Array of pesudo words
        /// </summary>
        internal List<PseudoWord> PseudoWords {
            get {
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
        /// Indexer for speedy access
        /// </summary>
        private Dictionary<int, PseudoWord> _wordsDictionary;

        /// <summary>
        /// Gives null when no word of that length was loaded, for example length 0, since empty
        /// lines are skipped.
        /// </summary>
        public PseudoWord GetWordOfLength(int length)
        {
            PseudoWord pw;
            _wordsDictionary.TryGetValue(length, out pw);
            return pw;
        }


        public void LoadWords(string languageFile)
        {
            _wordsDictionary = new Dictionary<int, PseudoWord>();
            using (StringReader sr = new StringReader(languageFile))
            {


                string lineOfText = string.Empty;
                while ((lineOfText = sr.ReadLine()) != null)
                {
                    lineOfText = lineOfText.Trim();
                    if (!string.IsNullOrEmpty(lineOfText))
                    {
                        // Length is counted after Trim, so a line "  cat " is filed under 3.
                        int length = lineOfText.Length;
                        PseudoWord existingWord;
                        if (_wordsDictionary.TryGetValue(length, out existingWord))
                        {
                            existingWord.AddWord(lineOfText);
                        }
                        else
                        {
                            existingWord = new PseudoWord(length);
                            existingWord.AddWord(lineOfText);
                            _wordsDictionary[length] = existingWord;
                            PseudoWords.Add(existingWord);
                        }
                    }
                }
            }
        }
    }


}
