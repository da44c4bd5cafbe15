/*
 * Offers a fixed set of countries in a drop-down list that cannot be typed into. The constructor
 * first sets the display and value members. It then builds one RegionInfo for each two-letter
 * code, sorts them by DisplayName and binds the sorted list as the DataSource. The user sees
 * country names, while SelectedValue yields the TwoLetterISORegionName.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Summary description for CountryComboBox.
	/// </summary>
	public class CountryComboBox : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Stays null unless designer components are added; Dispose disposes it only when it has
		/// been set.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CountryComboBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Runs after InitializeComponent, so DisplayName and TwoLetterISORegionName are
			// already the display and value members when the list is bound.
			FillComboBox();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    if( disposing && components != null )
		    {
		        components.Dispose();
		    }
		    base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.DisplayMember = "DisplayName";
		    this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.ValueMember = "TwoLetterISORegionName";
		}
		#endregion
		/// <summary>
		/// Orders RegionInfo objects by DisplayName for the sort in FillComboBox.
		/// </summary>
		private class RegionInfoComparer : IComparer
		{
			#region IComparer Members

			/// <summary>
			/// Both arguments must be RegionInfo instances, otherwise the casts throw
			/// InvalidCastException. String.CompareTo uses the current culture's rules, so the
			/// order follows the culture the program runs under.
			/// </summary>
			public int Compare( object x, object y )
			{
				return ((RegionInfo)x).DisplayName.CompareTo(((RegionInfo)y).DisplayName);
			}

			#endregion
		}
		/// <summary>
		/// The codes are listed in code order, but the order shown comes from the sort by
		/// DisplayName below, so a code's place here says nothing about where it appears in the
		/// list.
		/// </summary>
		private void FillComboBox()
		{
			ArrayList items = new ArrayList();
			// Each RegionInfo is built from its two-letter code; a code the runtime does not
			// recognise throws ArgumentException, and that exception leaves the constructor.
			items.Add(new RegionInfo("AE"));
			items.Add(new RegionInfo("AL"));
			items.Add(new RegionInfo("AM"));
			items.Add(new RegionInfo("AR"));
			items.Add(new RegionInfo("AT"));
			items.Add(new RegionInfo("AU"));
			items.Add(new RegionInfo("AZ"));
			items.Add(new RegionInfo("BE"));
			items.Add(new RegionInfo("BG"));
			items.Add(new RegionInfo("BH"));
			items.Add(new RegionInfo("BN"));
			items.Add(new RegionInfo("BO"));
			items.Add(new RegionInfo("BR"));
			items.Add(new RegionInfo("BY"));
			items.Add(new RegionInfo("BZ"));
			items.Add(new RegionInfo("CA"));
			items.Add(new RegionInfo("CB"));
			items.Add(new RegionInfo("CH"));
			items.Add(new RegionInfo("CL"));
			items.Add(new RegionInfo("CN"));
			items.Add(new RegionInfo("CO"));
			items.Add(new RegionInfo("CR"));
			items.Add(new RegionInfo("CZ"));
			items.Add(new RegionInfo("DE"));
			items.Add(new RegionInfo("DK"));
			items.Add(new RegionInfo("DO"));
			items.Add(new RegionInfo("DZ"));
			items.Add(new RegionInfo("EC"));
			items.Add(new RegionInfo("EE"));
			items.Add(new RegionInfo("EG"));
			items.Add(new RegionInfo("ES"));
			items.Add(new RegionInfo("FI"));
			items.Add(new RegionInfo("FO"));
			items.Add(new RegionInfo("FR"));
			items.Add(new RegionInfo("GB"));
			items.Add(new RegionInfo("GE"));
			items.Add(new RegionInfo("GR"));
			items.Add(new RegionInfo("GT"));
			items.Add(new RegionInfo("HK"));
			items.Add(new RegionInfo("HN"));
			items.Add(new RegionInfo("HR"));
			items.Add(new RegionInfo("HU"));
			items.Add(new RegionInfo("ID"));
			items.Add(new RegionInfo("IE"));
			items.Add(new RegionInfo("IL"));
			items.Add(new RegionInfo("IN"));
			items.Add(new RegionInfo("IQ"));
			items.Add(new RegionInfo("IR"));
			items.Add(new RegionInfo("IS"));
			items.Add(new RegionInfo("IT"));
			items.Add(new RegionInfo("JM"));
			items.Add(new RegionInfo("JO"));
			items.Add(new RegionInfo("JP"));
			items.Add(new RegionInfo("KE"));
			items.Add(new RegionInfo("KG"));
			items.Add(new RegionInfo("KR"));
			items.Add(new RegionInfo("KW"));
			items.Add(new RegionInfo("KZ"));
			items.Add(new RegionInfo("LB"));
			items.Add(new RegionInfo("LI"));
			items.Add(new RegionInfo("LT"));
			items.Add(new RegionInfo("LU"));
			items.Add(new RegionInfo("LV"));
			items.Add(new RegionInfo("LY"));
			items.Add(new RegionInfo("MA"));
			items.Add(new RegionInfo("MC"));
			items.Add(new RegionInfo("MK"));
			items.Add(new RegionInfo("MN"));
			items.Add(new RegionInfo("MO"));
			items.Add(new RegionInfo("MV"));
			items.Add(new RegionInfo("MX"));
			items.Add(new RegionInfo("MY"));
			items.Add(new RegionInfo("NI"));
			items.Add(new RegionInfo("NL"));
			items.Add(new RegionInfo("NO"));
			items.Add(new RegionInfo("NZ"));
			items.Add(new RegionInfo("OM"));
			items.Add(new RegionInfo("PA"));
			items.Add(new RegionInfo("PE"));
			items.Add(new RegionInfo("PH"));
			items.Add(new RegionInfo("PK"));
			items.Add(new RegionInfo("PL"));
			items.Add(new RegionInfo("PR"));
			items.Add(new RegionInfo("PT"));
			items.Add(new RegionInfo("PY"));
			items.Add(new RegionInfo("QA"));
			items.Add(new RegionInfo("RO"));
			items.Add(new RegionInfo("RU"));
			items.Add(new RegionInfo("SA"));
			items.Add(new RegionInfo("SE"));
			items.Add(new RegionInfo("SG"));
			items.Add(new RegionInfo("SI"));
			items.Add(new RegionInfo("SK"));
			items.Add(new RegionInfo("SP"));
			items.Add(new RegionInfo("SV"));
			items.Add(new RegionInfo("SY"));
			items.Add(new RegionInfo("TH"));
			items.Add(new RegionInfo("TN"));
			items.Add(new RegionInfo("TR"));
			items.Add(new RegionInfo("TT"));
			items.Add(new RegionInfo("TW"));
			items.Add(new RegionInfo("UA"));
			items.Add(new RegionInfo("US"));
			items.Add(new RegionInfo("UY"));
			items.Add(new RegionInfo("UZ"));
			items.Add(new RegionInfo("VE"));
			items.Add(new RegionInfo("VN"));
			items.Add(new RegionInfo("YE"));
			items.Add(new RegionInfo("ZA"));
			items.Add(new RegionInfo("ZW"));
			// The list must be sorted before binding, because a bound ComboBox shows its items in
			// list order and does not sort them itself.
			items.Sort(new CountryComboBox.RegionInfoComparer());
			// Binding makes each item show its DisplayName and report its TwoLetterISORegionName
			// as SelectedValue, following the members set in InitializeComponent.
			this.DataSource = items;
		}
	}
}
