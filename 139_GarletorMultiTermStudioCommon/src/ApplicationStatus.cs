/*
 * Holds the current search and display state as plain read-write properties: search mode and
 * order, the search term, three flags and a zoom value. The setters store whatever they are given
 * without checks and raise no change notifications, so other code sees a new value only when it
 * reads the property again.
 */
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common
{
	public class ApplicationStatus : IApplicationStatus
	{
		private tSearchMode _SearchMode;
		private tSearchOrder _SearchOrder;
		private bool _TargetRequired = false;
		private bool _FullFormInputModel = false;
		private bool _SlowTermbase = false;
		
		public tSearchMode SearchMode
		{
			get { return _SearchMode; }
			set { _SearchMode = value; }
		}
		
		public tSearchOrder SearchOrder
		{
			get { return _SearchOrder; }
			set { _SearchOrder = value; }
		}

		private string _SearchTerm = string.Empty;

		public string SearchTerm
		{
			get { return _SearchTerm; }
			set { _SearchTerm = value; }
		}

		public bool TargetRequired
		{
			get { return _TargetRequired; }
			set { _TargetRequired = value; }
		}

		public bool FullFormInputModel
		{
			get { return _FullFormInputModel; }
			set { _FullFormInputModel = value; }
		}

		public bool SlowTermbase
		{
			get { return _SlowTermbase; }
			set { _SlowTermbase = value; }
		}

		/// <summary>
		/// Zoom starts at 100, the three flags start false, and the search term starts empty.
		/// </summary>
		private int _Zoom = 100;

		public int Zoom
		{
			get { return _Zoom; }
			set { _Zoom = value; }
		}		
	}
}
