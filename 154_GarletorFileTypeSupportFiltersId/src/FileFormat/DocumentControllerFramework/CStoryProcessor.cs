/*
 * Runs the rule-based transformation for one story, either from the story's file (ProcessStory) or
 * from an XML string held in memory (ProcessStoryXML). Both public Initialize overloads pass into
 * a private one. It stores the factory, rule type and story, and empties the story's
 * NodePartTable, so each initialization starts the story with no parts recorded.
 */
using System;
using System.Collections;
using System.IO;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework {
	public class CStoryProcessor {

		private IFilterFactory _Factory;

		private RuleFileType _RuleFileType;
		private CStory _Story;
		private String _StoryXml;
		private IVisitor _Visitor;
        private SettingsCollection Settings;

		public void Initialize( IFilterFactory factory, IVisitable story, IVisitor visitor, RuleFileType ruleFileType, SettingsCollection settings) {
			_Visitor = visitor;
            Initialize(factory, (CStory)story, ruleFileType);
		    Settings = settings;
		}

        /// <summary>
        /// This overload leaves _Visitor untouched, so on a new instance the data processor later
        /// gets a null visitor. It is the only overload that stores the XML that ProcessStoryXML
        /// reads.
        /// </summary>
        public void Initialize( IFilterFactory factory, SettingsCollection settings, AResource story, string storyXML, RuleFileType ruleFileType) {

            Initialize(factory, (CStory)story, ruleFileType);
            Settings = settings;
            _StoryXml = storyXML;
        }

        private void Initialize(IFilterFactory factory, CStory story, RuleFileType ruleFileType) {
            _Factory = factory;
            _RuleFileType = ruleFileType;
            _Story = story;
            // The table is created when absent so that the Clear below always has an object to act
            // on.
            if (_Story.NodePartTable == null) {
                _Story.NodePartTable = new Hashtable();
            }
            _Story.NodePartTable.Clear();
        }

		public void ProcessStory() {
			CDataProcessor dataProcessor =
				(CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");
			dataProcessor.Initialize( _Factory, _Story, _Visitor, Settings);
			// Restarts the processor's unique ids from the story's Id before any rules run.
			dataProcessor.ResetUniqueId(_Story.Id);
			TransformationCaller.Transform(_Factory, _Story.GetType().Name, _RuleFileType,
											_Story.Path, dataProcessor);
		}

        public void ProcessStoryXML() {
            CDataProcessor dataProcessor =
                (CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");
            dataProcessor.Initialize(_Factory, _Story, _Visitor, Settings);
            // Always uses GENERATOR_BUILDER rules, whatever rule type was passed to Initialize,
            // and reads the stored XML string instead of a file path.
            TransformationCaller.TransformString(_Factory, _Story.GetType().Name, RuleFileType.GENERATOR_BUILDER,
                                            _StoryXml, dataProcessor);
        }


	}
}
