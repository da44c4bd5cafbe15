/*
 * Groups words under one length. The constructor records WordLength and starts an empty Words
 * list, and AddWord appends words as given.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    public class PseudoWord
    {
        public PseudoWord(int length)
        {
            WordLength = length;
            Words = new List<string>();
        }

        public List<string> Words { get; set; }
        public int WordLength { get; set; }
        public void AddWord(string word)
        {
            Words.Add(word);
        }
    }
}
