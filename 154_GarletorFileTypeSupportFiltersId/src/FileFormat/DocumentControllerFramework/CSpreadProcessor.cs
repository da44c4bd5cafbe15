/*
 * Runs a rule-based transformation over one spread. Call one of the two Initialize overloads
 * first, then the method that matches it. The overload that takes the spread object prepares
 * CollectPageItems, which runs EXTRACTOR rules over the spread's file. The overload that takes a
 * rule type prepares ProcessSpread, which runs those rules over the stored path and targets the
 * document. Each processing call gets a fresh CDataProcessor from the factory and hands it to
 * TransformationCaller.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework {
	public class CSpreadProcessor {
		private IFilterFactory _Factory;
		private ASpread _Spread;
		private RuleFileType _RuleFileType;
		private CDocument _Document;
		private String _SpreadPath;

		public void Initialize( IFilterFactory factory, IVisitable document,
								String ExtractedArchivePath, String spreadPath, IVisitable spread ) {
			_Factory = factory;
			_Document = (CDocument)document;
			_Spread = (ASpread)spread;
			// The full path is the extracted archive folder plus the relative spread path.
			// CollectPageItems reads from this path.
			_Spread.SpreadPath = System.IO.Path.Combine(ExtractedArchivePath, spreadPath);
			// If the source language is an RTL language, mark the spread to
			// be "RTL".
			//
			if( _Document.Settings.FontMapping.SourceCulture != null ) {
				// This is set only when a source culture exists; otherwise IsTextRightToLeft keeps
				// whatever value the spread already had.
				_Spread.IsTextRightToLeft =
									  _Document.Settings.FontMapping.SourceCulture.TextInfo.IsRightToLeft;
			}
		}

		public void Initialize( IFilterFactory factory, IVisitable document,
								RuleFileType ruleFileType, String spreadPath ) {
			_Factory = factory;
			_RuleFileType = ruleFileType;
			_Document = (CDocument)document;
			_SpreadPath = spreadPath;
		}


	    public void CollectPageItems( SettingsCollection settings) {
	        CDataProcessor dataProcessor =
	            (CDataProcessor)
	            _Factory.GetInstanceByName( "CDataProcessor" );
	        // The spread, not the document, is the data target, so results gathered during
	        // extraction land on the spread object. Only the first Initialize overload sets
	        // _Spread, so that overload must have run.
	        dataProcessor.Initialize( _Factory, _Spread, null, settings );
	        TransformationCaller.Transform( _Factory, _Spread.GetType().Name,
	                                       RuleFileType.EXTRACTOR,
	                                       _Spread.SpreadPath, dataProcessor );
	    }

	    public void ProcessSpread(SettingsCollection settings) {
			CDataProcessor dataProcessor =
				(CDataProcessor)
						_Factory.GetInstanceByName("CDataProcessor");
			dataProcessor.Initialize(_Factory, _Document, null, settings);
			TransformationCaller.Transform(_Factory, "CSpread",
										   _RuleFileType,
										   _SpreadPath, dataProcessor);
		}
	}
}
