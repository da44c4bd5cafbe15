using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.UI.Browser
{
    /// <summary>
    /// Reads a termbase index in index order for the term browser and keeps what it read: a buffer of
    /// consecutive terms, addressed by position, which grows at either end as the browser reads further up
    /// or down. Each browse from a term (or from the start) starts a new buffer.
    /// </summary>
    public class BufferedBrowser
    {
        private readonly List<IFilteredHitTerm> _Buffer = new List<IFilteredHitTerm>();
        private TermbaseStatus _Termbase;
        private string _Index;
        private bool _StartOfIndex;
        private bool _EndOfIndex;

        /// <summary>
        /// The termbase to read; its source index is read until another index is set.
        /// </summary>
        public TermbaseStatus Termbase
        {
            get { return _Termbase; }
            set
            {
                _Termbase = value;
                _Index = value == null || value.Source == null ? null : value.Source.Label;
                ResetBuffer();
            }
        }

        /// <summary>
        /// The label of the index read.
        /// </summary>
        public string Index
        {
            get { return _Index; }
            set
            {
                _Index = value;
                ResetBuffer();
            }
        }

        /// <summary>
        /// The buffer position of the browser list's first visible row.
        /// </summary>
        public int TopTermPosition { get; set; }

        public void ResetBuffer()
        {
            _Buffer.Clear();
            _StartOfIndex = false;
            _EndOfIndex = false;
            TopTermPosition = 0;
        }

        /// <summary>
        /// Starts a new buffer: up to maxSize terms from the start of the index (mtBrowseDirectionFirst, term
        /// ignored), or from the term upwards or downwards. The terms come in index order; upwards, the last
        /// one is the term itself or the nearest before it.
        /// </summary>
        public List<IFilteredHitTerm> Browse(IFilteredHitTerm term, int maxSize, MtBrowseDirection direction)
        {
            ResetBuffer();
            string start = term == null ? string.Empty : term.Text;
            if (direction == MtBrowseDirection.mtBrowseDirectionFirst)
            {
                start = string.Empty;
            }

            List<IFilteredHitTerm> terms = Read(start, direction, maxSize);
            _Buffer.AddRange(terms);
            bool upwards = direction == MtBrowseDirection.mtBrowseDirectionUp || direction == MtBrowseDirection.mtBrowseDirectionLast;
            _StartOfIndex = direction == MtBrowseDirection.mtBrowseDirectionFirst || (upwards && terms.Count < maxSize);
            _EndOfIndex = direction == MtBrowseDirection.mtBrowseDirectionLast || (!upwards && terms.Count < maxSize);
            return new List<IFilteredHitTerm>(terms);
        }

        /// <summary>
        /// The buffer position after the term, reading further down when the term is the last one read;
        /// -1 when the term is not in the buffer or is the last of the index.
        /// </summary>
        public int GetNextIndex(IFilteredHitTerm term)
        {
            int position = PositionOf(term);
            if (position < 0)
            {
                return -1;
            }

            if (position + 1 >= _Buffer.Count && !ReadDown(1))
            {
                return -1;
            }

            return position + 1;
        }

        /// <summary>
        /// The buffer position before the term, reading further up when the term is the first one read;
        /// -1 when the term is not in the buffer or is the first of the index.
        /// </summary>
        public int GetPreviousIndex(IFilteredHitTerm term)
        {
            int position = PositionOf(term);
            if (position < 0)
            {
                return -1;
            }

            if (position == 0)
            {
                int added = ReadUp(1);
                if (added == 0)
                {
                    return -1;
                }
                position += added;
            }

            return position - 1;
        }

        /// <summary>
        /// Up to count terms from the position downwards. With a row count (maxItems) above zero, the termbase
        /// is read a screenful ahead, so that paging through the list does not ask it for every row.
        /// </summary>
        public List<IFilteredHitTerm> BrowseDown(int start, int count, int maxItems)
        {
            if (start < 0 || count <= 0)
            {
                return new List<IFilteredHitTerm>(0);
            }

            int wanted = start + count - _Buffer.Count;
            if (wanted > 0)
            {
                ReadDown(Math.Max(wanted, maxItems));
            }

            int available = Math.Min(count, _Buffer.Count - start);
            return available > 0 ? _Buffer.GetRange(start, available) : new List<IFilteredHitTerm>(0);
        }

        /// <summary>
        /// Up to count terms that end at the position, in index order. With a row count (maxItems) above zero,
        /// the termbase is read a screenful ahead.
        /// </summary>
        public List<IFilteredHitTerm> BrowseUp(int start, int count, int maxItems)
        {
            if (count <= 0 || _Buffer.Count == 0)
            {
                return new List<IFilteredHitTerm>(0);
            }

            start = Math.Min(start, _Buffer.Count - 1);
            int wanted = count - (start + 1);
            if (wanted > 0)
            {
                start += ReadUp(Math.Max(wanted, maxItems));
            }

            int first = Math.Max(0, start - count + 1);
            return _Buffer.GetRange(first, start - first + 1);
        }

        /// <summary>
        /// Up to maxItems terms after the term (from the start of the index when there is none).
        /// </summary>
        public List<IFilteredHitTerm> GetNextTerms(IFilteredHitTerm term, int maxItems)
        {
            if (term == null)
            {
                return Browse(null, maxItems, MtBrowseDirection.mtBrowseDirectionFirst);
            }

            if (PositionOf(term) < 0)
            {
                Browse(term, maxItems + 1, MtBrowseDirection.mtBrowseDirectionDown);
            }

            int next = GetNextIndex(term);
            return next < 0 ? new List<IFilteredHitTerm>(0) : BrowseDown(next, maxItems, 0);
        }

        /// <summary>
        /// Up to maxItems terms before the term, in index order (the last of the index and those before it
        /// when there is none).
        /// </summary>
        public List<IFilteredHitTerm> GetPreviousTerms(IFilteredHitTerm term, int maxItems)
        {
            if (term == null)
            {
                return Browse(null, maxItems, MtBrowseDirection.mtBrowseDirectionLast);
            }

            if (PositionOf(term) < 0)
            {
                Browse(term, maxItems + 1, MtBrowseDirection.mtBrowseDirectionUp);
            }

            int previous = GetPreviousIndex(term);
            return previous < 0 ? new List<IFilteredHitTerm>(0) : BrowseUp(previous, maxItems, 0);
        }

        private int PositionOf(IFilteredHitTerm term)
        {
            if (term == null)
            {
                return -1;
            }

            return _Buffer.FindIndex(buffered => buffered.Equals(term));
        }

        /// <summary>
        /// Appends up to count terms after the last one read; false when there are none.
        /// </summary>
        private bool ReadDown(int count)
        {
            if (_EndOfIndex || _Buffer.Count == 0)
            {
                return false;
            }

            // The browse from the last term read starts with that term itself.
            List<IFilteredHitTerm> terms = Read(_Buffer[_Buffer.Count - 1].Text, MtBrowseDirection.mtBrowseDirectionDown, count + 1);
            int skip = terms.Count > 0 && terms[0].Equals(_Buffer[_Buffer.Count - 1]) ? 1 : 0;
            _EndOfIndex = terms.Count < count + 1;
            for (int i = skip; i < terms.Count; i++)
            {
                _Buffer.Add(terms[i]);
            }
            return terms.Count > skip;
        }

        /// <summary>
        /// Inserts up to count terms before the first one read; returns how many.
        /// </summary>
        private int ReadUp(int count)
        {
            if (_StartOfIndex || _Buffer.Count == 0)
            {
                return 0;
            }

            List<IFilteredHitTerm> terms = Read(_Buffer[0].Text, MtBrowseDirection.mtBrowseDirectionUp, count + 1);
            if (terms.Count > 0 && terms[terms.Count - 1].Equals(_Buffer[0]))
            {
                terms.RemoveAt(terms.Count - 1);
            }
            else if (terms.Count == count + 1)
            {
                terms.RemoveAt(0);
            }
            _StartOfIndex = terms.Count < count;
            _Buffer.InsertRange(0, terms);
            TopTermPosition += terms.Count;
            return terms.Count;
        }

        /// <summary>
        /// Up to maxSize terms from the start term in index order. While the termbase has a filter and doesn't
        /// highlight its matches, only the terms the filter matches are read: the index is read on past the others
        /// until maxSize matching terms are found or the index ends.
        /// </summary>
        private List<IFilteredHitTerm> Read(string start, MtBrowseDirection direction, int maxSize)
        {
            var terms = new List<IFilteredHitTerm>();
            if (_Termbase == null || _Termbase.Termbase == null || maxSize <= 0)
            {
                return terms;
            }

            bool matchingOnly = _Termbase.Filter != null && !_Termbase.FilterHighlight;
            bool upwards = direction == MtBrowseDirection.mtBrowseDirectionUp || direction == MtBrowseDirection.mtBrowseDirectionLast;
            List<IFilteredHitTerm> read = ReadHits(start, direction, maxSize);
            while (true)
            {
                var matching = matchingOnly ? read.FindAll(term => term.MatchesFilter) : read;
                if (upwards)
                {
                    terms.InsertRange(0, matching);
                }
                else
                {
                    terms.AddRange(matching);
                }
                if (!matchingOnly || terms.Count >= maxSize || read.Count < maxSize)
                {
                    break;
                }

                // The browse from the last term read starts with that term itself.
                IFilteredHitTerm edge = upwards ? read[0] : read[read.Count - 1];
                read = ReadHits(edge.Text, upwards ? MtBrowseDirection.mtBrowseDirectionUp : MtBrowseDirection.mtBrowseDirectionDown, maxSize + 1);
                read.RemoveAll(term => term.Equals(edge));
            }
            if (terms.Count > maxSize)
            {
                terms.RemoveRange(upwards ? 0 : maxSize, terms.Count - maxSize);
            }
            return terms;
        }

        private List<IFilteredHitTerm> ReadHits(string start, MtBrowseDirection direction, int maxSize)
        {
            var terms = new List<IFilteredHitTerm>();
            HitTerms hits = _Termbase.Termbase.Browse(_Index, start, direction, maxSize);
            foreach (IHitTerm hit in hits)
            {
                terms.Add(new FilteredHitTerm(hit, _Termbase.Information, _Termbase.Filter));
            }
            return terms;
        }
    }
}
