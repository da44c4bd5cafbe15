using System.Collections.Generic;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmMatchTools
{
    /// <summary>
    /// One point in the alignment of the old and new matchable lists.
    /// </summary>
    internal struct AnchorPoint
    {
        public bool IsMatch;
        public int OldIndex;
        public int NewIndex;
    }

    /// <summary>
    /// provides access to matchables
    /// </summary>
    public interface IMatchablesProvider
    {
        /// <summary>
        /// returns all matchables
        /// </summary>
        List<Matchable> Matchables { get; }

        /// <summary>
        /// returns all hashkeys
        /// </summary>
        /// <returns></returns>
        int[] HashKeys();

        /// <summary>
        /// tells the provider that a matchable with the index and hash has been used and is not
        /// available anymore
        /// </summary>
        /// <param name="index"></param>
        /// <param name="hash"></param>
        void UseItem(int index, int hash);

        /// <summary>
        /// returns the number of matchables with the passed hashvalue
        /// </summary>
        /// <param name="hashvalue"></param>
        /// <returns></returns>
        int HashCount(int hashvalue);

        /// <summary>
        /// return the index of the not yet used matchable with the passed hashkey
        /// </summary>
        /// <param name="hashkey"></param>
        /// <returns></returns>
        int GetFirstIndex(int hashkey);
    }
}
