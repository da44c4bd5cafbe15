/*
 * CurrencyComboBox is a drop-down list of ISO currency codes. At construction it wraps each
 * RegionInfo from a fixed set of two-letter region names in a RegionInfoItem and adds it only if
 * no item with the same currency symbol is already present, so each currency appears once. Items
 * are compared and hashed by currency symbol alone, which is what lets the duplicate check work.
 * Each item shows the symbol followed by a localized name from ResourceHelper, and the list is
 * kept sorted by that text. Callers read and write the selection by symbol through
 * SelectedCurrency, or read the whole RegionInfo through SelectedRegionInfo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Allow a user to select an ISO currency symbol.
	/// </summary>
	public class CurrencyComboBox : System.Windows.Forms.ComboBox
	{
		#region private classes
        
		/// <summary>
		/// Private class to represent a region info drop down item.
		/// </summary>
        private class RegionInfoItem
        {
            #region private members
            
            /// <summary>
            /// The wrapped region; every other member of the item reads its currency symbol from
            /// here.
            /// </summary>
            private RegionInfo _regionInfo;
            /// <summary>
            /// Built once in the constructor, so the resource lookup is not repeated each time the
            /// combo box asks for the item text.
            /// </summary>
            private string _displayName;
            
            #endregion

            #region constructors
            
            /// <summary>
            /// Default constructor.
            /// </summary>
            /// <param name="regionInfo">The region info to wrap.</param>
            public RegionInfoItem(RegionInfo regionInfo)
            {
                _regionInfo = regionInfo;
                // For RegionInfo("US") the symbol is "USD", so the text is "USD " followed by the
                // resource string stored under the key "CurrencyComboBox.USD"; every listed
                // currency therefore needs a matching resource entry.
                _displayName = string.Format("{0} {1}", _regionInfo.ISOCurrencySymbol, 
                    ResourceHelper.GetString("CurrencyComboBox." 
                    + _regionInfo.ISOCurrencySymbol));
            }
            #endregion
            #region properties
            

            /// <summary>
            /// Gets the region info wrapped by this object.
            /// </summary>
            public RegionInfo RegionInfo
            {
                // Returned as is; SelectedRegionInfo hands this same object to callers.
                get { return _regionInfo; }
            }
            
            /// <summary>
            /// Gets the ISO currency symbol.
            /// </summary>
            public string ISOCurrencySymbol
            {
                // Identity of the item: Equals, GetHashCode, the duplicate check and
                // SelectedCurrency all compare this value.
                get { return _regionInfo.ISOCurrencySymbol; }
            }
            #endregion

            #region IObjectOverrides
            
            /// <summary>
            /// Gets the text to display for this object in the combo
            /// box.
            /// </summary>
            public override string ToString()
            {
                // The combo box uses ToString for the visible text, so sorting also follows this
                // string, which starts with the currency symbol.
                return _displayName;
            }
            
            /// <summary>
            /// Returns true if the specified object is the same as this object.
            /// </summary>
            /// <param name="obj">The object to check.</param>
            /// <returns>true if they are equal, false otherwise.</returns>
            public override bool Equals(object obj)
            {
                // Case-sensitive ordinal comparison of currency symbols, so two items from
                // different regions with the same currency count as equal. The argument must be a
                // non-null RegionInfoItem: any other type throws InvalidCastException and null
                // throws NullReferenceException.
                return ISOCurrencySymbol.Equals(((RegionInfoItem)obj).ISOCurrencySymbol);
            }

            /// <summary>
            /// Gets the hash code for this object.
            /// </summary>
            public override int GetHashCode()
            {
                // Hashes the same string that Equals compares, so items that are equal always give
                // the same hash code.
                return ISOCurrencySymbol.GetHashCode();
            }
            #endregion
        }
		#endregion

        #region private members
        
        /// <summary>
        /// Only disposed in Dispose; nothing in this class adds components to it.
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion

        #region constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CurrencyComboBox()
		{
			// InitializeComponent runs first so that Sorted and the DropDownList style are already
			// set when FillComboBox adds items, and each item is placed in sorted order as it is
			// inserted.
			InitializeComponent();
            FillComboBox();
		}
		#endregion
		#region public methods

        /// <summary>
        /// Gets or sets the selected currency symbol.
        /// </summary>
        public string SelectedCurrency
        {
            // Selects the first item whose symbol matches the value exactly. If nothing matches,
            // including null or a different letter case such as "usd", the current selection is
            // left unchanged and no error is raised.
            set
            {
                // The cast is valid because FillComboBox is the only code shown here that adds
                // items, and it adds only RegionInfoItem objects.
                foreach (RegionInfoItem item in Items)
                {
                    if (item.ISOCurrencySymbol == value)
                    {
                        SelectedItem = item;
                        // Symbols are unique in the list, so the first match is also the only
                        // match.
                        break;
                    }
                }
            }
            // An item must be selected. With no selection SelectedItem is null, and reading
            // ISOCurrencySymbol then throws NullReferenceException.
            get
            {
                return ((RegionInfoItem)SelectedItem).ISOCurrencySymbol;
            }
        }
        
        /// <summary>
        /// Gets the selected region info.
        /// </summary>
        public RegionInfo SelectedRegionInfo
        {
            // Like SelectedCurrency, this throws NullReferenceException when nothing is selected.
            // It returns the region that first supplied the selected currency.
            get { return ((RegionInfoItem)SelectedItem).RegionInfo; }
        }
        #endregion

        #region private methods
        
        /// <summary>
        /// Fills the combo box with a list of common ISO currencies.
        /// </summary>
        private void FillComboBox()
        {
            // The list is filled only when DesignMode reports false; when it reports true the box
            // stays empty.
            if (!DesignMode)
            {
                // The order of these calls decides which region is kept when several regions share
                // a currency, because Add drops any later item with the same symbol. It does not
                // affect the order shown, since Sorted reorders items by their text. A name the
                // RegionInfo constructor does not accept throws ArgumentException, and that
                // exception propagates out of the CurrencyComboBox constructor.
                Add(new RegionInfoItem(new RegionInfo("AE")));
                Add(new RegionInfoItem(new RegionInfo("AL")));
                Add(new RegionInfoItem(new RegionInfo("AM")));
                Add(new RegionInfoItem(new RegionInfo("AR")));
                Add(new RegionInfoItem(new RegionInfo("AT")));
                Add(new RegionInfoItem(new RegionInfo("AU")));
                Add(new RegionInfoItem(new RegionInfo("AZ")));
                Add(new RegionInfoItem(new RegionInfo("BE")));
                Add(new RegionInfoItem(new RegionInfo("BG")));
                Add(new RegionInfoItem(new RegionInfo("BH")));
                Add(new RegionInfoItem(new RegionInfo("BN")));
                Add(new RegionInfoItem(new RegionInfo("BO")));
                Add(new RegionInfoItem(new RegionInfo("BR")));
                Add(new RegionInfoItem(new RegionInfo("BY")));
                Add(new RegionInfoItem(new RegionInfo("BZ")));
                Add(new RegionInfoItem(new RegionInfo("CA")));
                Add(new RegionInfoItem(new RegionInfo("CB")));
                Add(new RegionInfoItem(new RegionInfo("CH")));
                Add(new RegionInfoItem(new RegionInfo("CL")));
                Add(new RegionInfoItem(new RegionInfo("CN")));
                Add(new RegionInfoItem(new RegionInfo("CO")));
                Add(new RegionInfoItem(new RegionInfo("CR")));
                Add(new RegionInfoItem(new RegionInfo("CZ")));
                Add(new RegionInfoItem(new RegionInfo("DE")));
                Add(new RegionInfoItem(new RegionInfo("DK")));
                Add(new RegionInfoItem(new RegionInfo("DO")));
                Add(new RegionInfoItem(new RegionInfo("DZ")));
                Add(new RegionInfoItem(new RegionInfo("EC")));
                Add(new RegionInfoItem(new RegionInfo("EE")));
                Add(new RegionInfoItem(new RegionInfo("EG")));
                Add(new RegionInfoItem(new RegionInfo("ES")));
                Add(new RegionInfoItem(new RegionInfo("FI")));
                Add(new RegionInfoItem(new RegionInfo("FO")));
                Add(new RegionInfoItem(new RegionInfo("FR")));
                Add(new RegionInfoItem(new RegionInfo("GB")));
                Add(new RegionInfoItem(new RegionInfo("GE")));
                Add(new RegionInfoItem(new RegionInfo("GR")));
                Add(new RegionInfoItem(new RegionInfo("GT")));
                Add(new RegionInfoItem(new RegionInfo("HK")));
                Add(new RegionInfoItem(new RegionInfo("HN")));
                Add(new RegionInfoItem(new RegionInfo("HR")));
                Add(new RegionInfoItem(new RegionInfo("HU")));
                Add(new RegionInfoItem(new RegionInfo("ID")));
                Add(new RegionInfoItem(new RegionInfo("IE")));
                Add(new RegionInfoItem(new RegionInfo("IL")));
                Add(new RegionInfoItem(new RegionInfo("IN")));
                Add(new RegionInfoItem(new RegionInfo("IQ")));
                Add(new RegionInfoItem(new RegionInfo("IR")));
                Add(new RegionInfoItem(new RegionInfo("IS")));
                Add(new RegionInfoItem(new RegionInfo("IT")));
                Add(new RegionInfoItem(new RegionInfo("JM")));
                Add(new RegionInfoItem(new RegionInfo("JO")));
                Add(new RegionInfoItem(new RegionInfo("JP")));
                Add(new RegionInfoItem(new RegionInfo("KE")));
                Add(new RegionInfoItem(new RegionInfo("KG")));
                Add(new RegionInfoItem(new RegionInfo("KR")));
                Add(new RegionInfoItem(new RegionInfo("KW")));
                Add(new RegionInfoItem(new RegionInfo("KZ")));
                Add(new RegionInfoItem(new RegionInfo("LB")));
                Add(new RegionInfoItem(new RegionInfo("LI")));
                Add(new RegionInfoItem(new RegionInfo("LT")));
                Add(new RegionInfoItem(new RegionInfo("LU")));
                Add(new RegionInfoItem(new RegionInfo("LV")));
                Add(new RegionInfoItem(new RegionInfo("LY")));
                Add(new RegionInfoItem(new RegionInfo("MA")));
                Add(new RegionInfoItem(new RegionInfo("MC")));
                Add(new RegionInfoItem(new RegionInfo("MK")));
                Add(new RegionInfoItem(new RegionInfo("MN")));
                Add(new RegionInfoItem(new RegionInfo("MO")));
                Add(new RegionInfoItem(new RegionInfo("MV")));
                Add(new RegionInfoItem(new RegionInfo("MX")));
                Add(new RegionInfoItem(new RegionInfo("MY")));
                Add(new RegionInfoItem(new RegionInfo("NI")));
                Add(new RegionInfoItem(new RegionInfo("NL")));
                Add(new RegionInfoItem(new RegionInfo("NO")));
                Add(new RegionInfoItem(new RegionInfo("NZ")));
                Add(new RegionInfoItem(new RegionInfo("OM")));
                Add(new RegionInfoItem(new RegionInfo("PA")));
                Add(new RegionInfoItem(new RegionInfo("PE")));
                Add(new RegionInfoItem(new RegionInfo("PH")));
                Add(new RegionInfoItem(new RegionInfo("PK")));
                Add(new RegionInfoItem(new RegionInfo("PL")));
                Add(new RegionInfoItem(new RegionInfo("PR")));
                Add(new RegionInfoItem(new RegionInfo("PT")));
                Add(new RegionInfoItem(new RegionInfo("PY")));
                Add(new RegionInfoItem(new RegionInfo("QA")));
                Add(new RegionInfoItem(new RegionInfo("RO")));
                Add(new RegionInfoItem(new RegionInfo("RU")));
                Add(new RegionInfoItem(new RegionInfo("SA")));
                Add(new RegionInfoItem(new RegionInfo("SE")));
                Add(new RegionInfoItem(new RegionInfo("SG")));
                Add(new RegionInfoItem(new RegionInfo("SI")));
                Add(new RegionInfoItem(new RegionInfo("SK")));
                Add(new RegionInfoItem(new RegionInfo("SP")));
                Add(new RegionInfoItem(new RegionInfo("SV")));
                Add(new RegionInfoItem(new RegionInfo("SY")));
                Add(new RegionInfoItem(new RegionInfo("TH")));
                Add(new RegionInfoItem(new RegionInfo("TN")));
                Add(new RegionInfoItem(new RegionInfo("TR")));
                Add(new RegionInfoItem(new RegionInfo("TT")));
                Add(new RegionInfoItem(new RegionInfo("TW")));
                Add(new RegionInfoItem(new RegionInfo("UA")));
                Add(new RegionInfoItem(new RegionInfo("US")));
                Add(new RegionInfoItem(new RegionInfo("UY")));
                Add(new RegionInfoItem(new RegionInfo("UZ")));
                Add(new RegionInfoItem(new RegionInfo("VE")));
                Add(new RegionInfoItem(new RegionInfo("VN")));
                Add(new RegionInfoItem(new RegionInfo("YE")));
                Add(new RegionInfoItem(new RegionInfo("ZA")));
                Add(new RegionInfoItem(new RegionInfo("ZW"))); 
            }
        }
        
        /// <summary>
        /// Adds a region item if it isn't already in the list.
        /// </summary>
        private void Add(RegionInfoItem item)
        {
            // IndexOf finds a match through RegionInfoItem.Equals, so an item is found when its
            // currency symbol is already present even if its region differs. Each call scans the
            // whole list, which stays short here.
            if (Items.IndexOf(item) < 0)
            {
                Items.Add(item);
            }
        }
        #endregion
        #region overrides

		/// <summary>
		/// Dispose 
		/// </summary>
		/// <param name="disposing">Is dispoisng.</param>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class is always disposed, whether or not disposing is true.
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Initialise the component.
        /// </summary>
		private void InitializeComponent()
		{
			DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			Sorted = true;
		}
		#endregion
	}
}
