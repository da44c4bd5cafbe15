/*
 * Carries a font resource's name, its Latin, East Asian and complex script typefaces, and its
 * pitch family as plain strings. Each value is exposed through a get/set property with no checks.
 * The Resource members for setting context, lists, tables, the content flag and visitor acceptance
 * are overridden, and every one of them throws an Exception when called. A FontType is therefore
 * usable only as a value holder that is read through its properties.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Components;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	public class FontType : Resource
	{
		private string _name;		
		private string _latinTypeFace;		
		private string _eastAsianTypeFace;		
		private string _complexScriptTypeFace;
		/// <summary>
		/// The pitch family is kept as a string, so no numeric parsing or range check happens here.
		/// </summary>
		private string _pitchFamily;

		public string Name
		{
			get{ return _name;}
			set { _name = value;}
		}		
		public string LatinTypeFace
		{
			get{ return _latinTypeFace;}
			set { _latinTypeFace = value;}
		}		
		public string EastAsianTypeFace
		{
			get{ return _eastAsianTypeFace;}
			set { _eastAsianTypeFace = value;}
		}		
		public string ComplexScriptTypeFace
		{
			get{ return _complexScriptTypeFace;}
			set { _complexScriptTypeFace = value;}
		}
		public string PitchFamily
		{
			get{ return _pitchFamily;}
			set { _pitchFamily = value;}
		}

		/// <summary>
		/// Code that walks resources generically and calls SetContext, SetContextList or
		/// SetContextTable must not pass a FontType to these members.
		/// </summary>
		public override void SetContext(string contextName, Resource value){	throw new Exception("The method or operation is not implemented.");	}
		public override void SetContextList(string listName, System.Collections.ArrayList listValue){	throw new Exception("The method or operation is not implemented.");	}
		public override void SetContextTable(string tblName, System.Collections.Specialized.OrderedDictionary tblValue){	throw new Exception("The method or operation is not implemented.");	}
		public override void HasContent(bool value){	throw new Exception("The method or operation is not implemented.");	}
		/// <summary>
		/// Both Accept overloads throw as well, so a physical-to-logical visitor pass cannot visit
		/// this resource. Its values have to be read through its properties instead.
		/// </summary>
		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objPPtResource){	throw new Exception("The method or operation is not implemented.");	}
		public override void Accept(){	throw new Exception("The method or operation is not implemented.");	}
	}
}
