using System;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// This is the argument object created when an "Apply To" checkbox is clicked.
	/// If ApplyToSource is true (and ApplyToTarget is false) we are to apply to the source
	/// language. If ApplyToTarget is true (and ApplyToSource is false) we are to apply to target.
	/// </summary>
	public class ApplyToSourceOrTargetEventArgs : EventArgs
	{
		#region Private Members

		/// <summary>
		/// Source and target share this one flag, so exactly one of ApplyToSource and ApplyToTarget
		/// is ever true.
		/// </summary>
		private bool _applyToSource;
		#endregion


		#region Constructor(s)

		/// <summary>
		/// The default constructor. Sets ApplyToSource false and ApplyToTarget true.
		/// </summary>
		public ApplyToSourceOrTargetEventArgs()
			: this(false)
		{
		}

		/// <summary>
		/// Gets whether we want to apply to source (and not target) or not.
		/// </summary>
		/// <param name="applyToSource">If true, ApplyToSource is set, else ApplyToTarget is set.</param>
		public ApplyToSourceOrTargetEventArgs(bool applyToSource)
		{
			_applyToSource = applyToSource;
		}

		#endregion


		#region Public Properties

		/// <summary>
		/// If true this property is to apply to the source language (and not the target).
		/// If false, ApplyToTarget is true and ApplyToSource is false.
		/// </summary>
		public bool ApplyToSource
		{
			get { return _applyToSource; }
			set { _applyToSource = value; }
		}

		/// <summary>
		/// If true this property is to apply to the target language (and not the source).
		/// If false, ApplyToSource is true and ApplyToTarget is false.
		/// </summary>
		public bool ApplyToTarget
		{
			get { return !_applyToSource; }
			// Setting ApplyToTarget false switches to source; the two properties are never both
			// true or both false.
			set { _applyToSource = !value; }
		}
		#endregion		
	}
}
