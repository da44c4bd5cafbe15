using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;


namespace Garletor.Core.Globalization.NumberMetadata
{
	// this class manages a set of ranges for a type of number (ordinal, cardinal)
	public class NumberGrammarRangeSet
	{
		/// <summary>
		/// Serialized as "ranges"; each entry is checked against an integer value.
		/// </summary>
		[JsonProperty("ranges")]
		public List<IntNumberGrammarRange> IntNumberGrammarRanges { get; set; }

		/// <summary>
		/// Serialized as "floatranges" and used for non-integer values.
		/// </summary>
		[JsonProperty("floatranges")]
		public List<DoubleNumberGrammarRange> DoubleNumberGrammarRanges { get; set; }

		public string ID { get; set; }
	}

	// a range transform
	public class RangeTransform
	{
		// this must be called "op" in JSON
		[JsonProperty("op")]
		public RangeOperator RangeOperator { get; set; }

		// this must be called "arg" in JSON
		[JsonProperty("arg")]
		public int Argument { get; set; }

		// apply this transform
		internal int Apply( int i )
		{
			// Only opDiv and opMod are handled; any other operator, including the zero value,
			// throws instead of falling through.
			switch (RangeOperator)
			{
				case RangeOperator.opDiv:
				{
					// Integer division truncates toward zero, so 17 div 10 gives 1 and -17 div 10
					// gives -1.
					return i/Argument;
				}
				case RangeOperator.opMod:
				{
					// The remainder keeps the sign of the dividend, so -17 mod 10 gives -7;
					// IsInRange takes the absolute value afterwards.
					return i%Argument;
				}
				default:
				{
					throw new NumberMetadataException( "Unknown RangeOperator: " + RangeOperator.ToString() );
				}
			}
		}

		// validate
		internal bool Validate()
		{
			// A positive argument keeps Apply from dividing by zero, and a positive operator value
			// rules out the zero enum value.
			return ( Argument > 0 && (int)RangeOperator > 0 );
		}
	}

	// a range bounded by integer values
	public class IntNumberGrammarRange
	{
		[JsonProperty("transforms", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public List<RangeTransform> RangeTransforms { get; set; }

		[JsonProperty("lower")]
		public int LowerBound { get; set; }

		[JsonProperty("upper")]
		public int? UpperBound { get; set; }

		// is this in this range?
		public bool IsInRange( int i )
		{
			// apply transforms
			if (RangeTransforms != null)
			{
				// Transforms run in list order, so [mod 100, div 10] turns 1234 into 34 and then
				// 3, while the reverse order gives 123 and then 3.
				foreach (RangeTransform rt in RangeTransforms)
				{
					i = rt.Apply( i );
				}
			}

			// check negatives
			if (i < 0)
			{
				// Matching uses the magnitude, so -5 falls into the same range as 5. For
				// int.MinValue the negation overflows and stays negative.
				i = i * -1;
			}

			//check lower
			if (i < LowerBound)
			{
				return false;
			}

			//check upper
			if (UpperBound != null && i > UpperBound)
			{
				return false;
			}

			return true;
		}

		// validate this
		internal bool Validate()
		{
			if( RangeTransforms != null )
			{
				if( RangeTransforms.Any( x => !x.Validate() ) )
				{
					return false;
				}
			}

			// A null upper bound is always valid; otherwise lower must not exceed upper, so lower
			// 3 with upper 3 matches only 3.
			if( UpperBound == null || LowerBound <= UpperBound.Value )
			{
				return true;
			}

			return false;
		}

		public override string ToString()
		{
			// With no upper bound this prints like "5-".
			return ( LowerBound.ToString() + "-" + UpperBound.ToString() );
		}
	}

	// a range bounded by double values
	public class DoubleNumberGrammarRange
	{
		[JsonProperty("lower")]
		public double LowerBound { get; set; }

		[JsonProperty("upper")]
		public double? UpperBound { get; set; }

		// is this in this range?
		public bool IsInRange( double d )
		{
			// check negatives
			if (d < 0)
			{
				d = d * -1;
			}

			//check lower
			if (d < LowerBound)
			{
				return false;
			}

			//check upper
			if (UpperBound != null && d > UpperBound)
			{
				return false;
			}

			return true;
		}

		// validate this
		internal bool Validate()
		{
			if( UpperBound == null || LowerBound <= UpperBound.Value )
			{
				return true;
			}

			return false;
		}

		public override string ToString()
		{
			return ( LowerBound.ToString() + "-" + UpperBound.ToString() );
		}
	}
}
