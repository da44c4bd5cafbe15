using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Represents a series of data points.
	/// </summary>
    [Editor("Infragistics.UltraChart.Resources.Editor.DataPointCollectionEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(ChartCollectionObjectConverter))]
	public abstract class SeriesBase : ISeries, ICloneable, IProvideChartComponent
	{
		#region Private variables
		/// <summary>
		/// May be null for a series created without a component; every use of it below checks for
		/// null first.
		/// </summary>
		private IChartComponent _ChartComponent;
		#endregion Private variables

		#region Abstract
		/// <summary>
		/// template method for cloning the instance.
		/// </summary>
		/// <returns>A copy of this series.</returns>
		protected abstract ISeries OnClone();

		/// <summary>
		/// Gets the object to be used to populate the data in the base element.
		/// </summary>
		/// <returns>the object to be used to populate the data in the base element</returns>
		public abstract IProvideDataPoints ProvidePoints();

        /// <summary>
        /// Gets the data appearance for this series.
        /// </summary>
        /// <returns>The data appearance of this series.</returns>
		protected abstract SeriesDataAppearance GetDataAppearance();
		#endregion Abstract

		#region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
		protected SeriesBase() : this(null)
		{
		}

        /// <summary>
        /// Creates a series for the specified chart component.
        /// </summary>
        /// <param name="chartComponent">The chart component that owns the series.</param>
		protected SeriesBase(IChartComponent chartComponent)
		{
			this._ChartComponent = chartComponent;
			// The palette takes the same component, which may be null; the ChartComponent setter
			// fills it in later if it is still unset.
			this._Palette = new PaintElementCollection(chartComponent);
		}
		#endregion Constructors

        #region Key
        private string _Key = "";

        /// <summary>
        /// This property is used by the GaugeChart to perform the data binding. and so exposed under the GaugeChart's Data Appearance collection.
        /// </summary>
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_20053_31")]
        public virtual string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        #endregion Key

        private string _Label = "";
        /// <summary>
        /// Records every handler hooked onto the source DataView, so they can all be unhooked even
        /// after the handler objects are gone.
        /// </summary>
        private System.Collections.ArrayList ListChangedDelegates = new System.Collections.ArrayList();


        /// <summary>
        /// Gets or sets the label of the series.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The Label property of the series allows for a caption to be displayed in the series. This caption typically displays the name of the series to toggle its visibility in the plot area or provide other information such as Run/Stop for Stock charting.
        /// </p>
        /// <p class="note"> 
        /// Please note that the caption depends on the chart type as outlined below: 
        /// <table class="obviousTable">
        /// <tr class="note">
        /// <td><span class="tableHeading"><b>Type of Chart</b></span></td>
        /// <td><span class="tableHeading"><b>Displays Caption In</b></span></td>
        /// <td><span class="tableHeading"><b>Information Displayed</b></span></td>
        /// </tr>
        /// <tr class="note">
        /// <td>Bar (Stacked and Non-stacked)</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Line</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Pie</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Pie data with slicing</td>
        /// <td>PieSlicing caption above the sliced pie slice</td>
        /// <td>Name of the pie slice</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Scatter</td>
        /// <td>None - for Scatter Chart caption for each data point is displayed in the footnotes</td>
        /// <td>Name of the data point</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Scatter with Lines</td>
        /// <td>None</td>
        /// <td>Name of the data point</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Area</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Stacked Area</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Doughnut</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Radar</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Combo Chart</td>
        /// <td>Legend</td>
        /// <td>Name of each primary and secondary series bound to the axis</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Stock (High Low)</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Stock (High Open Low Close)</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Stock (Open High Low Close)</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Stock (Open Close)</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Stock (Down Slope)</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Stock (Up Slope)</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Candle Chart</td>
        /// <td>Caption within each candle</td>
        /// <td>Name of the candle stick</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Floating Column Chart</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Gauge Chart</td>
        /// <td>None - in this case legends represent Labels.</td>
        /// <td>Name of the data point</td>
        /// </tr>
        /// <tr class="note">
        /// <td>Box Plot Chart</td>
        /// <td>Legend</td>
        /// <td>Name of the series</td>
        /// </tr>
        /// </table> 
        /// </p>
        /// </remarks>
        [LocalizedDescription("SR_20053_33")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [Localizable(true)]
        [NotifyParentProperty(true)]
        public virtual string Label
        {
            get
            {
                return _Label;
            }
            set
            {
                _Label = value;
            }
        }

		#region SetPEs
		/// <summary>
		/// Sets the PE elements.
		/// </summary>
		protected void SetPEs(Infragistics.UltraChart.Resources.Appearance.PaintElementCollection pes)
		{
			this._Palette = pes;
			// A palette passed in here is re-pointed at this series' component, replacing whatever
			// component it held.
			this._Palette.Component = this.ChartComponent;
		}
		#endregion SetPEs

		#region ChartComponent
		/// <summary>
		/// Gets or sets the chart component for this series.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IChartComponent ChartComponent 
		{ 
			get
			{
				return this._ChartComponent;
			}
			set
			{
				this._ChartComponent = value;

				// The palette component is only filled when empty, so a component already set on
				// the palette is kept.
				if (this.PEs.Component == null)
					this.PEs.Component = value;

				// Passes the component on to the point provider when it can hold one, keeping
				// points and series on the same chart.
				IProvideChartComponent dataComp = this.ProvidePoints() as IProvideChartComponent;

				if (dataComp != null)
					dataComp.ChartComponent = this.ChartComponent;
			}
		}
		#endregion ChartComponent

		#region Palette
		private Infragistics.UltraChart.Resources.Appearance.PaintElementCollection _Palette;
        /// <summary>
        /// Gets the palette for this series.
        /// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_20053_32")]
		public virtual Infragistics.UltraChart.Resources.Appearance.PaintElementCollection PEs
		{
			get
			{
				return this._Palette;
			}
		}
		#endregion Palette

		#region ToString
		/// <summary>
		/// Converts a series by returning its key.
		/// </summary>
		/// <returns>The key of the series.</returns>
		public override string ToString()
		{
			// Returns Key, which defaults to "", so an unkeyed series shows as an empty string.
			return this.Key;
		}
		#endregion ToString

		#region ICloneable.Clone
		/// <summary>
		/// Implements ICloneable.
		/// </summary>
		object ICloneable.Clone()
		{
			return this.OnClone();
		}
		#endregion ICloneable.Clone

		#region ISeries.GetPoints
		/// <summary>
		/// Implements ISeries
		/// </summary>
		IProvideDataPoints ISeries.GetPoints()
		{
			return this.ProvidePoints();
		}
		#endregion ISeries.GetPoints

		#region InitializeData
		/// <summary>
		/// Initializes the data points that are cleared on a data bind.
		/// </summary>
		protected virtual void InitializeData()
		{
			IProvideDataPoints points = this.ProvidePoints();
			DataPointCollection pointsCol = points as DataPointCollection;

			if (pointsCol != null)
			{
				// Removing shifts later items down, so i is stepped back to recheck the same
				// index; only data-bound points are removed and manually added ones stay.
				for (int i = 0; i < points.Count; i++)
				{
					Infragistics.UltraChart.Resources.Appearance.DataPointBase pt = points[i] as Infragistics.UltraChart.Resources.Appearance.DataPointBase;

					if (pt != null && pt.DataBound)
					{
						pointsCol.Remove(pt);
						i--;
					}
				}
			}
		}
		#endregion InitializeData

		#region DataBind
		/// <summary>
		/// Populates the series with the primary data source.
		/// </summary>
		/// <remarks>
		/// Can be used to rebind the objects to the underlying data source.
		/// </remarks>
		/// <seealso cref="SeriesDataAppearance.DataSource"/>
		/// <seealso cref="SeriesDataAppearance.DataBind"/>
		public virtual void DataBind()
		{
			// Bound points are cleared before rebinding, so repeated DataBind calls do not pile up
			// duplicates.
			this.InitializeData();

			// Old handlers are unhooked first, so each DataBind leaves exactly one
			// BindingListChanged attached to the source view.
			this.ClearListChangedEventHandlers();
			this.ListChanged += new ListChangedEventHandler(this.BindingListChanged);
		}
		#endregion DataBind

		#region ListChanged
		/// <summary>
		/// Only a DataTable source yields a view, its DefaultView; any other source gives null and
		/// no change tracking.
		/// </summary>
		private DataView GetSourceDataView()
		{
			object dataSource = this.GetDataAppearance().DataSource;

			if (dataSource is DataTable)
			{
				DataTable dt = (DataTable)dataSource;
				return dt.DefaultView;
			}

			return null;
		}
		/// <summary>
		/// Both accessors resolve the view at call time, so a handler added under one DataSource
		/// cannot be removed through this event once the source has changed.
		/// </summary>
		private event ListChangedEventHandler ListChanged
		{
			add
			{
				DataView dv = this.GetSourceDataView();

				if (dv != null)
				{
					dv.ListChanged += value;
					// The handler is recorded only when it was actually attached to a view.
					this.ListChangedDelegates.Add(value);
				}
			}
			remove
			{
				DataView dv = this.GetSourceDataView();

				if (dv != null)
				{
					dv.ListChanged -= value;
					this.ListChangedDelegates.Remove(value);
				}
			}
		}

		internal void ClearListChangedEventHandlers()
		{
			// Handlers are detached from the current source's view only; the list is cleared
			// either way, even when no view exists.
			DataView dv = this.GetSourceDataView();

			if (dv != null)
			{
				foreach (ListChangedEventHandler handler in this.ListChangedDelegates)
				{
					dv.ListChanged -= handler;
				}
			}

			this.ListChangedDelegates.Clear();
		}

		private void BindingListChanged(object sender, ListChangedEventArgs e)
		{
			// Any change to the source table invalidates the layer cache so the chart redraws;
			// without a component nothing happens.
			if (this.ChartComponent != null)
				this.ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
		}
		#endregion ListChanged

		#region SetNoUpdate
		/// <summary>
		/// Sets whether the underlying data points should reset the 
		/// series update flag when their values change.
		/// </summary>
		/// <param name="noUpdate">True to suppress updates.</param>
		public virtual void SetNoUpdate(bool noUpdate)
		{
			// Only DataPointCollection providers support this flag; any other provider is left
			// alone.
			DataPointCollection points = this.ProvidePoints() as DataPointCollection;

			if (points != null)
				points.SetNoUpdate(noUpdate);
		}
		#endregion SetNoUpdate

		#region Visible
		private bool _Visible = true;
		/// <summary>
		/// Used with chart zooming to hide or show a series.
		/// </summary>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[LocalizedDescription("SR_20063_01")]
		public virtual bool Visible
		{
			get { return _Visible; }
			set
			{
				// Redraws at the layer cache level on every assignment, even when the value does
				// not change.
				this._Visible = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// continues an invalidate on the chart component if it's not null.
		/// </summary>
		protected virtual void Invalidate()
		{
			if (this.ChartComponent != null)
				this.ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
		}
		#endregion Visible
	}
}
