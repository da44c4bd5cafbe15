using System;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	/// <summary>
	/// Color Base resource Class.
	/// </summary>
	public class Color : Resource
	{
		#region Private members
		/// <summary>
		/// Name of the color
		/// </summary>
		private string _name;

		/// <summary>
		/// RGB Value
		/// </summary>
		private string _RGBValue;

		/// <summary>
		/// Does standard color scheme contain normal format color
		/// </summary>
		private bool _isRGB;
		#endregion

		#region Public PROPERTIES
		/// <summary>
		/// Gets or Sets the name
		/// </summary>
		public string Name
		{
			get
			{
				return this._name;
			}

			set
			{
				this._name = value;
			}
		}


		/// <summary>
		/// Gets or Sets the RGB Value
		/// </summary>
		public string RGBValue
		{
			get
			{
				return this._RGBValue;
			}

			set
			{
				// IsRGB is recomputed on every assignment, so it always reflects the latest
				// RGBValue; setting IsRGB directly afterwards can make them disagree.
				this.IsRGB = CheckValidHexaColor(value);
				this._RGBValue = value;
			}
		}

		/// <summary>
		/// Gets or Sets the isRGB value
		/// </summary>
		public bool IsRGB
		{
			get
			{
				return _isRGB;
			}
			set
			{
				_isRGB = value;
			}

		}
		#endregion



		#region Public Methods


		/// <summary>
		/// To check whether the given color is a valid hexa numeric
		/// </summary>
		/// <param name="value">value</param>
		/// <returns>True or false</returns>
		public static bool CheckValidHexaColor(String value)
		{
			bool bvalidColor = false;

			if (string.IsNullOrEmpty(value) == false)
			{
				// Fewer than six characters can never hold a full RRGGBB value, so short strings
				// are rejected before Substring, which would otherwise throw.
				if (value.Length < 6)
				{
					return false;
				}

				// Only the first six characters are checked; anything after them, such as
				// "FF0000AB", is ignored, so that value counts as valid.
				String str = value.Substring(0, 6);
				int code;
				// HexNumber accepts digits and A-F in either case but no "#" or "0x" prefix, so
				// "#FF000" fails. Six hex digits fit easily in an int, so TryParse cannot overflow
				// here.
				if (int.TryParse(str, NumberStyles.HexNumber, null, out code))
				{
					bvalidColor = true;
				}
			}
			return bvalidColor;
		}

		/// <summary>
		/// set the context details received from core in color.paramresource
		/// </summary>
		/// <param name="contextName">name of the context</param>
		/// <param name="value">resource</param>
		public override void SetContext(string contextName, Resource value)
		{
			// Color is filled only through its properties; every context and visitor entry point
			// throws, so callers must never route a Color through the factory or converter.
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// To set the context list
		/// </summary>
		/// <param name="listName">the list name</param>
		/// <param name="listValue">the array list</param>
		public override void SetContextList(string listName, ArrayList listValue)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// To set the context table
		/// </summary>
		/// <param name="tblName">the table name</param>
		/// <param name="tblValue">the dictionary</param>
		public override void SetContextTable(string tblName, OrderedDictionary tblValue)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// To set the content in color resource, this method implementation may not be required.
		/// </summary>
		/// <param name="value">value</param>
		public override void HasContent(bool value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// To make instance of physical to logical converter visit this component
		/// </summary>
		/// <param name="plVisitor">The instance of PhysicalToLogical Converter can be saxparser converter or olecompoundparser converter.
		///  Instance of the physical logical converter which parses the office2007 xml/ole 97 contents. This is passed to the several methods in the API</param>
		/// <param name="objPPtResource">wrapper class object</param>
		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objPPtResource)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// To make the instance of physical to logical converter visit this component and
		/// populate the color data correctly in logical datacontainer
		/// </summary>
		public override void Accept()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion
	}
}
