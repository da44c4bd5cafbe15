using System;

namespace Garletor.FileTypeSupport.Filters.Verifiers.QAChecker
{
	/// <summary>
	/// Definition of a wrong word and its suggested correction
	/// </summary>
	[Serializable]
	public class WrongWordDef
	{
		/// <summary>
		/// Both words are plain strings with no checks, so either may be null or empty after
		/// deserialization or construction.
		/// </summary>
		private string _WrongWord;
		private string _CorrectWord;
		#region Constructors
		/// <summary>
		/// Creates a new instance of the WrongWordDef class
		/// </summary>
		public WrongWordDef()
		{
		}

		/// <summary>
		/// Create a new instance of the current object.
		/// </summary>
		/// <returns>A new instance of a clone of the current object</returns>
		public WrongWordDef Clone()
		{
			// Strings are immutable, so sharing the references gives an independent copy.
			return new WrongWordDef(_WrongWord, _CorrectWord);
		}


		/// <summary>
		/// Creates a new instance of the WrongWordDef class
		/// </summary>
		/// <param name="wrongWord">The wrong word</param>
		/// <param name="correctWord">The correct word</param>
		public WrongWordDef(string wrongWord, string correctWord)
		{
			_CorrectWord = correctWord;
			_WrongWord = wrongWord;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets or sets the correct word
		/// </summary>
		public string CorrectWord
		{
			get
			{
				return _CorrectWord;
			}
			set
			{
				_CorrectWord = value;
			}
		}
		/// <summary>
		/// Gets or sets the wrong word
		/// </summary>
		public string WrongWord
		{
			get
			{
				return _WrongWord;
			}
			set
			{
				_WrongWord = value;
			}
		}
		#endregion
	}
}
