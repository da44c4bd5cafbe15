using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A simple currency textbox.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class CurrencyTextBox : TextBox
	{
	    private EventHandler valueChanged;
        /// <summary>
        /// Shared by all instances and filled once by the static constructor. The Currency setter
        /// searches it in list order.
        /// </summary>
        private static ArrayList _regionInfos;

        /// <summary>
        /// Handlers are added and removed under a lock on the instance. OnValueChanged reads the
        /// field without that lock.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            {
                lock (this)
                {
                    valueChanged += value;
                }

            }
            remove
            {
                lock (this)
                {
                    valueChanged -= value;
                }
            }
        }
        /// <summary>
        /// Starts from the invariant defaults of a new NumberFormatInfo. Only the currency symbol
        /// and the decimal digits are changed later, so the group and decimal separators stay ","
        /// and "." whatever region is chosen.
        /// </summary>
        private readonly NumberFormatInfo _currencyFormatInfo = new NumberFormatInfo();
		private NumberStyles _numberStyles;
		/// <summary>
		/// Set while Normalize rewrites Text, so OnLeave does not normalize or raise ValueChanged
		/// from inside that rewrite.
		/// </summary>
		private bool _changingText;
		private RegionInfo _regionInfo;
	    private Container components;
		
        static CurrencyTextBox()
		{
            // A code that the runtime may not know (CB, MV, SP) is skipped; any other code that
            // throws makes the type initializer fail, and then every use of the class fails.
            _regionInfos = new ArrayList();

            _regionInfos.Add(new RegionInfo("AE"));// Arabic Emirates
            _regionInfos.Add(new RegionInfo("AL"));// Albanian
            _regionInfos.Add(new RegionInfo("AM"));// Armenian
            _regionInfos.Add(new RegionInfo("AR"));// Argentinean
            _regionInfos.Add(new RegionInfo("AT"));// Austrian
            _regionInfos.Add(new RegionInfo("AU"));// Australian
            _regionInfos.Add(new RegionInfo("AZ"));// Azeri (Latin)
            _regionInfos.Add(new RegionInfo("BE"));// Belgian-French
            _regionInfos.Add(new RegionInfo("BG"));// Bulgarian
            _regionInfos.Add(new RegionInfo("BH"));// Bahraini - (not supported?)
            _regionInfos.Add(new RegionInfo("BN"));// Brunei Darussalam
            _regionInfos.Add(new RegionInfo("BO"));// Bolivian
            _regionInfos.Add(new RegionInfo("BR"));// Brazilian
            _regionInfos.Add(new RegionInfo("BY"));// Belarusian
            _regionInfos.Add(new RegionInfo("BZ"));// Belize
            _regionInfos.Add(new RegionInfo("CA"));// Canadian
            try { _regionInfos.Add(new RegionInfo("CB")); } catch (ArgumentException) { }// Canada, Revised British Columbia
            _regionInfos.Add(new RegionInfo("CH"));// Swiss-German
            _regionInfos.Add(new RegionInfo("CL"));// Chilean
            _regionInfos.Add(new RegionInfo("CN"));// Chinese
            _regionInfos.Add(new RegionInfo("CO"));// Colombian
            _regionInfos.Add(new RegionInfo("CR"));// Costa Rican
            _regionInfos.Add(new RegionInfo("CZ"));// Czech
            _regionInfos.Add(new RegionInfo("DE"));// German Standard
            _regionInfos.Add(new RegionInfo("DK"));// Danish
            _regionInfos.Add(new RegionInfo("DO"));// Dominican Republic
            _regionInfos.Add(new RegionInfo("DZ"));// Algerian - (not supported?)
            _regionInfos.Add(new RegionInfo("EC"));// Ecuadorian
            _regionInfos.Add(new RegionInfo("EE"));// Estonian
            _regionInfos.Add(new RegionInfo("EG"));// Egyptian - (not supported?)
            _regionInfos.Add(new RegionInfo("ES"));// Spanish Castilian
            _regionInfos.Add(new RegionInfo("FI"));// Finnish
            _regionInfos.Add(new RegionInfo("FO"));// Faroese
            _regionInfos.Add(new RegionInfo("FR"));// French Standard
            _regionInfos.Add(new RegionInfo("GB"));// United Kingdom
            _regionInfos.Add(new RegionInfo("GE"));// Georgian
            _regionInfos.Add(new RegionInfo("GR"));// Greek
            _regionInfos.Add(new RegionInfo("GT"));// Guatemalan
            _regionInfos.Add(new RegionInfo("HK"));// Hong Kong SAR
            _regionInfos.Add(new RegionInfo("HN"));// Honduran
            _regionInfos.Add(new RegionInfo("HR"));// Croatian - (not supported?)
            _regionInfos.Add(new RegionInfo("HU"));// Hungarian
            _regionInfos.Add(new RegionInfo("ID"));// Indonesian
            _regionInfos.Add(new RegionInfo("IE"));// Irish
            _regionInfos.Add(new RegionInfo("IL"));// Israeli
            _regionInfos.Add(new RegionInfo("IN"));// Indian
            _regionInfos.Add(new RegionInfo("IQ"));// Iraqi
            _regionInfos.Add(new RegionInfo("IR"));// Iranian
            _regionInfos.Add(new RegionInfo("IS"));// Icelandic
            _regionInfos.Add(new RegionInfo("IT"));// Italian Standard
            _regionInfos.Add(new RegionInfo("JM"));// Jamaican
            _regionInfos.Add(new RegionInfo("JO"));// Jordanian - (not supported?)
            _regionInfos.Add(new RegionInfo("JP"));// Japanese
            _regionInfos.Add(new RegionInfo("KE"));// Kenyan
            _regionInfos.Add(new RegionInfo("KG"));// Kyrgyz (Cyrillic)
            _regionInfos.Add(new RegionInfo("KR"));// Korean
            _regionInfos.Add(new RegionInfo("KW"));// Kuwaiti - (not supported?)
            _regionInfos.Add(new RegionInfo("KZ"));// Kazakh
            _regionInfos.Add(new RegionInfo("LB"));// Lebanese
            _regionInfos.Add(new RegionInfo("LI"));// Liechtenstein
            _regionInfos.Add(new RegionInfo("LT"));// Lithuanian
            _regionInfos.Add(new RegionInfo("LU"));// Luxembourgish
            _regionInfos.Add(new RegionInfo("LV"));// Latvian
            _regionInfos.Add(new RegionInfo("LY"));// Libyan - (not supported?)
            _regionInfos.Add(new RegionInfo("MA"));// Moroccan - (not supported?)
            _regionInfos.Add(new RegionInfo("MC"));// Monaco
            _regionInfos.Add(new RegionInfo("MK"));// Macedonian (FYROM)
            _regionInfos.Add(new RegionInfo("MN"));// Mongolian (Cyrillic)
            _regionInfos.Add(new RegionInfo("MO"));// Macao SAR
            try { _regionInfos.Add(new RegionInfo("MV")); } catch (ArgumentException) { }// Maldivian
            _regionInfos.Add(new RegionInfo("MX"));// Mexican
            _regionInfos.Add(new RegionInfo("MY"));// Malaysian
            _regionInfos.Add(new RegionInfo("NI"));// Nicaraguan
            _regionInfos.Add(new RegionInfo("NL"));// Dutch-Standard
            _regionInfos.Add(new RegionInfo("NO"));// Norwegian (Bokmål)
            _regionInfos.Add(new RegionInfo("NZ"));// New Zealand
            _regionInfos.Add(new RegionInfo("OM"));// Omani
            _regionInfos.Add(new RegionInfo("PA"));// Panamanian
            _regionInfos.Add(new RegionInfo("PE"));// Peruvian
            _regionInfos.Add(new RegionInfo("PH"));// Filipino
            _regionInfos.Add(new RegionInfo("PK"));// Pakistani
            _regionInfos.Add(new RegionInfo("PL"));// Polish
            _regionInfos.Add(new RegionInfo("PR"));// Puerto Rican
            _regionInfos.Add(new RegionInfo("PT"));// Portuguese Standard
            _regionInfos.Add(new RegionInfo("PY"));// Paraguayan
            _regionInfos.Add(new RegionInfo("QA"));// Qatari - (not supported?)
            _regionInfos.Add(new RegionInfo("RO"));// Romanian
            _regionInfos.Add(new RegionInfo("RU"));// Russian - (not supported?)
            _regionInfos.Add(new RegionInfo("SA"));// Saudi Arabian - (not supported?)
            _regionInfos.Add(new RegionInfo("SE"));// Swedish
            _regionInfos.Add(new RegionInfo("SG"));// Singaporean
            _regionInfos.Add(new RegionInfo("SI"));// Slovenian
            _regionInfos.Add(new RegionInfo("SK"));// Slovakian
            try { _regionInfos.Add(new RegionInfo("SP")); } catch (ArgumentException) { }// Serbian (Cyrillic)
            _regionInfos.Add(new RegionInfo("SV"));// Salvadoran
            _regionInfos.Add(new RegionInfo("SY"));// Syrian - (not supported?)
            _regionInfos.Add(new RegionInfo("TH"));// Thai
            _regionInfos.Add(new RegionInfo("TN"));// Tunisian - (not supported?)
            _regionInfos.Add(new RegionInfo("TR"));// Turkish
            _regionInfos.Add(new RegionInfo("TT"));// Trinidadian
            _regionInfos.Add(new RegionInfo("TW"));// Taiwan
            _regionInfos.Add(new RegionInfo("UA"));// Ukrainian
            _regionInfos.Add(new RegionInfo("US"));// United States
            _regionInfos.Add(new RegionInfo("UY"));// Uruguayan
            _regionInfos.Add(new RegionInfo("UZ"));// Uzbek (Cyrillic) - (not supported?)
            _regionInfos.Add(new RegionInfo("VE"));// Venezuelan
            _regionInfos.Add(new RegionInfo("VN"));// Vietnamese
            _regionInfos.Add(new RegionInfo("YE"));// Yemeni - (not supported?)
            _regionInfos.Add(new RegionInfo("ZA"));// South African
            _regionInfos.Add(new RegionInfo("ZW"));// Zimbabwean
		}
		
		public CurrencyTextBox()
		{
			InitializeComponent();

			// above sets textalign not supported!
			TextAlign = HorizontalAlignment.Right;

			// The region is set before any value is formatted, so the first text already carries
			// the currency symbol.
			RegionInfo = RegionInfo.CurrentRegion;
			_numberStyles = NumberStyles.Currency;
            Text = "0";
            // Replaces the plain "0" with the formatted amount, for example "$0.00" when the
            // symbol is "$".
            Value = 0;
		}
		
		#region Component Designer generated code
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		
		#endregion
		
		public string Currency
		{
			get
			{
				return _regionInfo.ISOCurrencySymbol;
			}
			set
			{
				decimal val;
				
				try
				{
					// The amount is read before switching regions because the current text holds
					// the old symbol and may not parse once the symbol changes. Unparsable text
					// falls back to 0.
					val = Value;
				}
				catch
				{
					val = 0;
				}
				
				// The loop has no break. When several regions share the ISO code, the last
				// matching entry in the list wins. An unknown code leaves the region unchanged.
				foreach (RegionInfo regionInfo in _regionInfos)
				{
					if (regionInfo.ISOCurrencySymbol == value)
					{
						RegionInfo = regionInfo;
					}
				}
				
				try
				{
					// Reformats the kept amount with the new symbol. Any failure is ignored and
					// the text stays as it was.
					Value = val;
				}
				catch
				{
				}
			}
		}
	    
	    public RegionInfo RegionInfo
	    {
	        get
	        {
	            return _regionInfo;
	        }

	        set
	        {
	            // Must not be null, because the next line dereferences it.
	            _regionInfo = value;
	            // Only the symbol is copied. The region's own separators and digit counts are not
	            // applied.
	            _currencyFormatInfo.CurrencySymbol = _regionInfo.CurrencySymbol;
	        }
	    }

		public NumberStyles NumberStyles
		{
			get
			{
				return _numberStyles;
			}
			set
			{
				_numberStyles = value;
			}
		}
		
		[Category("Appearance")] 
		[Description("Specifies the amount of the currency that is shown."), DefaultValue(0)]
		public decimal Value
		{
			get
			{	
				// Parses the current text on every read. It throws FormatException or
				// OverflowException when the text is not a valid amount, so check IsValid first.
				return Parse();
			}
			set
			{	
				// need to figure out the number of digits to displays
				_currencyFormatInfo.CurrencyDecimalDigits = GetDecimalDigits(value);
				Text = value.ToString("C", _currencyFormatInfo);
			}
		}
		
		/// <summary>
		/// Counts the significant fraction digits, with a floor of 2. Zeros are trimmed from both
		/// ends, so 1.50 counts as one digit. For 12.345 the fraction "0.345" trims to ".345", and
		/// length 4 minus 1 gives 3. For 5 the fraction "0" trims to "", and length 0 minus 1 gives
		/// -1, which is raised to 2.
		/// </summary>
		private int GetDecimalDigits(decimal d)
		{
			// Count the number of digits after the decimal point
            // (two is the lower digit limit)
			return Math.Max(2,Convert.ToString(Math.Abs(d - decimal.Truncate(d)))
			                            .Trim(new char[]{'0'})
			                            .Length - 1);
		}
		
		/// <summary>
		/// True only when the text parses with the current styles and format. A parse exception of
		/// any kind counts as invalid.
		/// </summary>
		public bool IsValid
		{
			get
			{
				try
				{
					Parse();
					return true;
				}
				catch
				{
					return false;
				}
			}
		}
		
		private decimal Parse()
		{
			// Uses the instance NumberStyles, which is Currency by default. That style accepts the
			// symbol, thousands grouping, a decimal point, signs and parentheses for negatives.
			return decimal.Parse(Text, _numberStyles, _currencyFormatInfo);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			
			// Invalid text is left as typed and no event is raised. Valid text is reformatted, and
			// ValueChanged fires on every leave, even when the amount did not change.
			if (!_changingText && IsValid)
			{
				Normalize();
				OnValueChanged();
			}
		}
		
		protected virtual void OnValueChanged()
		{
			if (valueChanged != null)
				valueChanged(this, EventArgs.Empty);

		}
		
		/// <summary>
		/// Rewrites the text in canonical form; for example, typed "1234.5" becomes "$1,234.50".
		/// Exceptions are swallowed, so a failed parse leaves the text unchanged.
		/// </summary>
		private void Normalize()
		{
			try
			{
				_changingText = true;
				// show value as specified by the format
				Value = Value;
				_changingText = false;
			}
			catch
			{ }
		}
		
	}
}
