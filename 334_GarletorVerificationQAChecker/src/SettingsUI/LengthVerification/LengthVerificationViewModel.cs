/*
 * View model behind the length verification settings view. Simple flags and numbers copy straight
 * between the properties and ControlSettings. The list of length contexts is shown as one
 * multi-line string instead: ReadValues joins the list into text, and SaveValues splits the text
 * back into a list.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.QAChecker.Settings;
using System;
using System.Text;
using System.Windows;

namespace Garletor.Verification.QAChecker.SettingsUI.LengthVerification
{
    public class LengthVerificationViewModel : QAVerificationSettingsViewModel<LengthVerificationSettings>
    {
        public LengthVerificationViewModel( LengthVerificationSettings settings, IVerificationSettingsPageStrategy verificationStrategy, ProjectApi.IProject project):base(settings,verificationStrategy,project)
        {
          

        }

       
        public bool CheckLength
        {
            get
            {
                return Get<bool>();
            }
            set
            {
                   Set(value);
            }
            
        }
        public int SevCheckLength
        {
            get
            {
                return Get<int>();
            }
            set
            {
                Set(value);
            }
        }
        public bool FilterLengthLimitation
        {
            get
            {
                return Get<bool>();
            }
            set
            {
                Set(value);
            }

        
        }
        
        public bool AbsoluteLengthCheck
        {
            get
            {
                return Get<bool>();
            }
            set
            {
                Set(value);
            }

        }
        public int AbsoluteCharCount
        {
            get
            {
                return Get<int>();
            }
            set
            {
                Set(value);
            }
        }
        
        /// <summary>
        /// CheckAllContexts and CheckSelectedContexts act as a pair of options. Only
        /// CheckAllContexts is stored, and ReadValues sets CheckSelectedContexts to its opposite.
        /// </summary>
        public bool CheckAllContexts
        {
            get
            {
                return Get<bool>();

            }
            set
            {
                Set(value);
            }
        }
        public bool CheckSelectedContexts
        {
            get
            {
                return Get<bool>();
                
            }
            set
            {
                Set(value);
            }
        }
        /// <summary>
        /// Holds the contexts one per line, as produced by SetLengthContexts and parsed by
        /// GetLengthContexts.
        /// </summary>
        public string LengthContexts
        {
            get
            {
              return Get<string>();

            }
            set
            {
                Set(value);
            }
        }


  
      
        
        /// <summary>
        /// The contexts round-trip through text, so on save, entries lose surrounding spaces and
        /// empty entries are dropped.
        /// </summary>
        internal override void ReadValues()
        {
            CheckLength = ControlSettings.CheckLengthLimitation;
            AbsoluteLengthCheck = ControlSettings.CheckAbsoluteLength;
            AbsoluteCharCount = ControlSettings.AbsoluteCharCountValue;
            SevCheckLength = ControlSettings.LengthLimitationSeverity;
            FilterLengthLimitation = ControlSettings.CheckFilterLengthLimit;
            LengthContexts = SetLengthContexts(ControlSettings.AbsoluteLengthElements);
            CheckAllContexts = ControlSettings.CheckAllContexts;
            CheckSelectedContexts = !ControlSettings.CheckAllContexts;
        }

        /// <summary>
        /// Appends each item followed by a line break, so ["a","b"] becomes "a", newline, "b",
        /// newline; an empty list gives an empty string.
        /// </summary>
        private string SetLengthContexts(ObservableList<string> setting)
        {
            StringBuilder contextData = new StringBuilder();
            foreach (var data in setting)
            {
                contextData = contextData.AppendLine(data);
            }
            return contextData.ToString();
        }

        /// <summary>
        /// Writes every property back except CheckSelectedContexts, which has no setting of its
        /// own. The contexts text is rebuilt into a fresh list that replaces
        /// AbsoluteLengthElements.
        /// </summary>
        internal override void SaveValues()
        {
            ControlSettings.CheckLengthLimitation = CheckLength;
            ControlSettings.CheckAbsoluteLength = AbsoluteLengthCheck;
            ControlSettings.AbsoluteCharCountValue = AbsoluteCharCount;
            ControlSettings.LengthLimitationSeverity = SevCheckLength;
            ControlSettings.CheckFilterLengthLimit = FilterLengthLimitation;
            ControlSettings.AbsoluteLengthElements = GetLengthContexts(LengthContexts);
            ControlSettings.CheckAllContexts = CheckAllContexts;
        }

        /// <summary>
        /// Splits on Environment.NewLine, drops empty lines and trims each entry, so the lines " a
        /// ", "" and "b" give ["a","b"]. A line of only spaces is not empty before trimming, so it
        /// is kept as an empty string.
        /// </summary>
        private ObservableList<string> GetLengthContexts(string lengthContext)
        {
            var contextList = new ObservableList<string>();
            var items = new ObservableList<string>(lengthContext.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            foreach (var item in items)
            {
                contextList.Add(item.Trim());
            }
            return contextList;
        }
       
    }
}
