using System;
using System.Collections.Generic;
namespace Garletor.DesktopEditor.EditorApi
{
	/// <summary>
	/// A From/Upto pair of positions that may be in either order; First and Last give the ordered
	/// ends.
	/// </summary>
	public class ContentRange : ICloneable
	{
		public delegate bool ReductionAllowedTest(ContentRange from, ContentRange into);

		// Merges ranges whose start nodes share the same parent into a single range of siblings.
		public static List<ContentRange> ReduceRanges(List<ContentRange> rangesToReduce, ReductionAllowedTest additionalCondition)
		{
			// Ranges must arrive in document order, because merging only looks back to the last
			// range with the same parent.
			List<ContentRange> reducedRanges = new List<ContentRange>();
			foreach (ContentRange range in rangesToReduce)
			{
				// Needs every From and its Node to be non-null, or this throws.
				int found = reducedRanges.FindLastIndex(delegate(ContentRange rangeToTest) { return range.From.Node.Parent == rangeToTest.From.Node.Parent; });


				// There was no such node in the list already so simply add this one to the latest range of siblings
				if (found == -1)
				{
					reducedRanges.Add(range);
				}
				else // There was already a node in the list that had the same parent found at index 'found'
				{
					// Need to make sure additional condition has been met before consider range as being eligible to be inserted into an existing range.
					// If delegate is null then skip this checking.
					if ((null == additionalCondition) || (additionalCondition(reducedRanges[found], range)))
					{
						// A range with the same parent is already in the list, so
						// extend it until the 'upto' position of the current range
						reducedRanges[found].Upto = range.Upto;

						// Also remove any duplicate ranges that followed as they have already been considered
						int remainder = (reducedRanges.Count - (found + 1));
						if (remainder > 0)
						{
							reducedRanges.RemoveRange(found + 1, remainder);
						}
					}
					else
					{
						reducedRanges.Add(range);
					}
				}
			}
			return reducedRanges;
		}

		private Position _From;
		private Position _Upto;
		
		public ContentRange()
		{
			_From = new Position();
			_Upto = new Position();
		}
		
		public ContentRange(Position location)
		{
			_From = new Position(location);
			_Upto = new Position(location);
		}
		
		/// <summary>
		/// A null argument leaves that end null, which makes IsValid false.
		/// </summary>
		public ContentRange(Position from, Position upto)
		{
			if (from != null)
			{
				_From = (Position)from.Clone();
			}
			
			if (upto != null)
			{
				_Upto = (Position)upto.Clone();
			}
		}
		
		public ContentRange(IAbstractContentNode from, IAbstractContentNode upto)
		{
			_From = new Position(from);
			_Upto = new Position(upto);
		}
		
		public ContentRange(IContentSelection selection)
		{
			SetFromSelection(selection);
		}
		
		/// <summary>
		/// Deep copy, so changing the clone's positions does not touch the original.
		/// </summary>
		protected ContentRange(ContentRange other)
		{
			if (other._From != null)
			{
				_From = (Position)other._From.Clone();
			}
			
			if (other._Upto != null)
			{
				_Upto = (Position)other._Upto.Clone();
			}
		}
		
		public virtual object Clone()
		{
			return new ContentRange(this);
		}
		
		public virtual Position From
		{
			get
			{
				return _From;
			}
			set
			{
				_From = value;
			}
		}
		
		public virtual Position Upto
		{
			get
			{
				return _Upto;
			}
			set
			{
				_Upto = value;
			}
		}
		
		/// <summary>
		/// A null selection or a missing end becomes an empty Position instead of null.
		/// </summary>
		public virtual void SetFromSelection(IContentSelection selection)
		{
			if (selection == null)
			{
				From = new Position();
				Upto = new Position();
				return;
			}
			
			if (selection.From != null)
			{
				From = (Position)selection.From.Clone();
			}
			else
			{
				From = new Position();
			}
			
			if (selection.Upto != null)
			{
				Upto = (Position)selection.Upto.Clone();
			}
			else
			{
				Upto = new Position();
			}
		}
		
		/// <summary>
		/// An invalid range counts as empty.
		/// </summary>
		public virtual bool IsEmpty
		{
			get
			{
				if (IsValid == false)
				{
					return true;
				}

				return From.Equals(Upto);
			}
		}
		
		public virtual bool IsValid
		{
			get
			{
				if (From == null || From.IsValid == false)
				{
					return false;
				}
				
				if (Upto == null || Upto.IsValid == false)
				{
					return false;
				}
				
				// Ends in different trees cannot be compared, so such a range is invalid.
				return (From.Node.Root == Upto.Node.Root);
			}
		}
		
		public virtual bool IsReversed
		{
			get
			{
				if (IsValid == false)
				{
					return false;
				}

				if (IsEmpty)
				{
					return false;
				}
                
				// Equal ends were filtered out above, so only a strictly later From counts as
				// reversed.
				return (From.CompareTo(Upto) > 0);
			}
		}
		
		public virtual void Reverse()
		{
			Position tempFrom = From;
			From = Upto;
			Upto = tempFrom;
		}
		
		public virtual void Normalize()
		{
			if (IsReversed)
			{
				Reverse();
			}
		}
		
		public virtual bool Contains(Position position)
		{
			if (position == null || !position.IsValid)
			{
				return false;
			}
			
			if (!IsValid)
			{
				return false;
			}
			
			try
			{
				// Half-open: the lower end is inside and the upper end is outside.
				if (IsReversed)
				{
                    return ((Upto.CompareTo(position) <= 0) && (From.CompareTo(position) > 0));
				}
                else
				{
					return ((From.CompareTo(position) <= 0) && (Upto.CompareTo(position) > 0));
				}
			}
			catch (ArgumentException)
			{
				return false;
			}
		}
		
		public virtual bool Overlaps(ContentRange other)
		{
			if (other == null)
			{
				return false;
			}
			
			if (!IsValid || !other.IsValid)
			{
				return false;
			}
			
			// A shared start counts as an overlap, but ranges that only touch at an end do not,
			// because of the half-open test.
			if (Contains(other.From) || other.Contains(From))
			{
				return true;
			}
			
			if (Contains(other.Upto) || other.Contains(Upto))
			{
				return true;
			}
			
			return false;
		}
		
		public virtual ContentRange GetIntersection(ContentRange other)
		{
			if (other == null)
			{
				return null;
			}
			
			if (!IsValid || !other.IsValid)
			{
				return null;
			}
			
			// Working on First/Last keeps the result normalized whatever the direction of either
			// input.
			ContentRange result = new ContentRange(First, Last);
			
			if (result.From.CompareTo(other.First) < 0)
			{
				result.From = other.First;
			}
			
			if (result.Upto.CompareTo(other.Last) > 0)
			{
				result.Upto = other.Last;
			}

			// Disjoint inputs cross the ends over or leave them empty, and both cases return null.
			if (!result.IsValid || result.IsReversed || result.IsEmpty)
			{
				return null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Returns the same Position object, not a copy.
		/// </summary>
		public virtual Position First
		{
			get
			{
				if (IsReversed)
				{
					return Upto;
				}
				else
				{
					return From;
				}
			}
		}
		
		public virtual Position Last
		{
			get
			{
				if (IsReversed)
				{
					return From;
				}
				else
				{
					return Upto;
				}
			}
		}
	}
}
