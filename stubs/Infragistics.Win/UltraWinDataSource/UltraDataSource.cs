// Stand-in for Infragistics' Infragistics.Win.UltraWinDataSource: an in-memory data source of bands
// (column sets, with child bands) and rows. It binds as a list whose items are its rows, describing its
// columns and child bands as properties, and tells bound controls of changes unless told to wait.
using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDataSource
{
	public class UltraDataSource : Component, IListSource, ISupportInitialize
	{
		private int _suspendCount;

		public UltraDataSource()
		{
			Band = new UltraDataBand("Band 0") { DataSource = this };
			Rows = new UltraDataRowsCollection(this, Band, null);
		}

		public UltraDataSource(IContainer container) : this()
		{
			container?.Add(this);
		}

		/// <summary>The root band: the columns of the rows in Rows.</summary>
		public UltraDataBand Band { get; }

		public UltraDataRowsCollection Rows { get; }

		public bool ReadOnly { get; set; }

		public bool UseBindingSource { get; set; }

		internal bool NotificationsSuspended => _suspendCount > 0;

		public void SuspendBindingNotifications() => _suspendCount++;

		public void ResumeBindingNotifications() => ResumeBindingNotifications(true);

		/// <summary>Ends a suspension; when the last one ends, bound controls are told to reload.</summary>
		public void ResumeBindingNotifications(bool notify)
		{
			if (_suspendCount > 0)
				_suspendCount--;
			if (_suspendCount == 0 && notify)
				Rows.NotifyReset();
		}

		bool IListSource.ContainsListCollection => false;

		IList IListSource.GetList() => Rows;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
