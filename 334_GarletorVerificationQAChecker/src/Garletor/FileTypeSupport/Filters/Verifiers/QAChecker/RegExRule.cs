using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Garletor.FileTypeSupport.Filters.Verifiers.QAChecker
{
	/// <summary>
	/// A regular expression-based check.  The checker will be configurable to have a collection of this class.
	/// </summary>
	[Serializable]
	public class RegExRule
	{
		/// <summary>
		/// The different ways this rule can be applied.
		/// </summary>
		public enum ConditionTypes
		{
			/// <summary>
			/// matches found in source and target are raised as issues
			/// </summary>
			TargetAndSource,
			/// <summary>
			/// matches found in target and not source are raised as issues
			/// </summary>
			TargetNotSource,
			/// <summary>
			/// matches found in source and not target are raised as issues
			/// </summary>
			SourceNotTarget,
			/// <summary>
			/// matches found in source are raised as issues
			/// </summary>
			SourceOnly,
			/// <summary>
			/// matches found in target are raised as issues
			/// </summary>
			TargetOnly,
			/// <summary>
			/// matches of differing count are raised as issues
			/// </summary>
			DifferentCount,
            /// <summary>
            /// matches in source that aren't verbatim in target
            /// </summary>
            GroupedSourceNotTarget,
            /// <summary>
            /// matches in source and target that are not verbatim
            /// </summary>
            GroupedTargetAndSource
        }

		/// <summary>
		/// Only these five fields are copied by Clone and set by the full constructor; the cached
		/// Regex objects below are rebuilt on demand from them.
		/// </summary>
		private string _Description;
		private string _RegExSource;
		private string _RegExTarget;
		private ConditionTypes _RuleCondition;
		private bool _IgnoreCase;

		/// <summary>
		/// Part of the process to ensure that the regex's are not
		/// compiled if they're never used.
		/// </summary>
		private Regex _SourceRX;
		/// <summary>
		/// Part of the process to ensure that the regex's are not
		/// compiled if they're never used.
		/// </summary>
		private Regex _TargetRX;
		#region constructors
		/// <summary>
		/// Parameterless constructor kept so XmlSerializer can create the rule before setting its
		/// public properties.
		/// </summary>
		public RegExRule()
		{
		}

		public RegExRule(string sDescription, string sRegExSource, string sRegExTarget, ConditionTypes cCondition, bool bIgnoreCase)
		{
			_Description = sDescription;
			_RegExSource = sRegExSource;
			_RegExTarget = sRegExTarget;
			_RuleCondition = cCondition;
			_IgnoreCase = bIgnoreCase;
		}
		#endregion
		#region public methods
		/// <summary>
		/// Create a new instance of the current object.
		/// </summary>
		/// <returns>A new instance of a clone of the current object</returns>
		public RegExRule Clone()
		{
			// Cached Regex objects are not passed on; the copy compiles its own when first read.
			return new RegExRule(_Description, _RegExSource, _RegExTarget, _RuleCondition, _IgnoreCase);
		}
		#endregion
		#region properties
		/// <summary>
		/// The description of the rule.
		/// </summary>
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}
		/// <summary>
		/// The regular expression that should match the target.
		/// </summary>
		public string RegExTarget
		{
			get
			{
				return _RegExTarget;
			}
			set
			{
				// Clearing the cached Regex makes the next TargetRX read compile the new pattern
				// instead of returning one built from the old text.
				_TargetRX = null;
				_RegExTarget = value;
			}
		}
		/// <summary>
		/// The regular expression that should match the source.
		/// </summary>
		public string RegExSource
		{
			get
			{
				return _RegExSource;
			}
			set
			{
				// Clearing the cached Regex makes the next SourceRX read compile the new pattern
				// instead of returning one built from the old text.
				_SourceRX = null;
				_RegExSource = value;
			}
		}
		/// <summary>
		/// How this check is to be used.
		/// </summary>
		public ConditionTypes RuleCondition
		{
			get
			{
				return _RuleCondition;
			}
			set
			{
				_RuleCondition = value;
			}
		}
		/// <summary>
		/// If the check is case insensitive.
		/// </summary>
		public bool IgnoreCase
		{
			get
			{
				return _IgnoreCase;
			}
			set
			{
				// Both cached patterns depend on the case option, so both are cleared and rebuilt
				// with the new RegexOptions.
				_SourceRX = null;
				_TargetRX = null;
				_IgnoreCase = value;
			}
		}
		/// <summary>
		/// For internal use, this ensures that the regular expression is only compiled
		/// when needed.
		/// </summary>
		[XmlIgnore]
		public Regex SourceRX
		{
			get
			{
				// A pattern that fails to compile leaves the field null, so this getter returns
				// null and retries compiling on every later read.
				if (_SourceRX == null)
				{
					try
					{
						_SourceRX = new Regex(_RegExSource,
							_IgnoreCase == true ? RegexOptions.IgnoreCase : RegexOptions.None);
					}
					catch{}
				}
				return _SourceRX;
			}
		}
		/// <summary>
		/// For internal use, this ensures that the regular expression is only compiled
		/// when needed. 
		/// </summary>
		[XmlIgnore]
		public Regex TargetRX
		{
			// Same lazy rule as SourceRX: null is returned when the target pattern cannot be
			// compiled, and a null pattern string also ends up here.
			get
			{
				if (_TargetRX == null)
				{
					try
					{
						_TargetRX = new Regex(_RegExTarget,
							_IgnoreCase == true ? RegexOptions.IgnoreCase : RegexOptions.None);
					}
					catch{}
				}
				return _TargetRX;
			}
		}
		#endregion
	}
}
