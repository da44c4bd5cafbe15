/*
 * View model behind the numbers settings view, covering four checks: numbers, times, dates and
 * measurements. Each check has an on/off flag and an int severity, held through the base Get and
 * Set helpers. ReadValues loads them from ControlSettings and SaveValues writes them back, with
 * one assignment per property.
 */
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI.Numbers
{
    internal class NumberSettingsViewModel:QAVerificationSettingsViewModel<NumbersSettings>
    {
        public NumberSettingsViewModel( NumbersSettings settings ,IVerificationSettingsPageStrategy verificationStrategy,ProjectApi.IProject project):base(settings,verificationStrategy,project)
        {
          
        }
       
        /// <summary>
        /// The four flags share names with their settings counterparts, so each maps one to one.
        /// </summary>
        public bool CheckNumbers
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
        public bool CheckTimes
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
        public bool CheckDates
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
        public bool CheckMeasurements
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
        /// Severity properties carry a Sev prefix here but map to the Check...Severity settings,
        /// for example SevCheckDates to CheckDatesSeverity.
        /// </summary>
        public int SevCheckNumbers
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
        public int SevCheckTimes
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
        public int SevCheckDates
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
        public int SevCheckMeasurements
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
        /// Copies all eight values, flags first and severities second, with each assignment
        /// touching a different property.
        /// </summary>
        internal override void ReadValues()
        {
            CheckNumbers = ControlSettings.CheckNumbers;
            CheckTimes = ControlSettings.CheckTimes;
            CheckDates = ControlSettings.CheckDates;
            CheckMeasurements = ControlSettings.CheckMeasurements;

            SevCheckNumbers = ControlSettings.CheckNumbersSeverity;
            SevCheckTimes = ControlSettings.CheckTimesSeverity;
            SevCheckDates = ControlSettings.CheckDatesSeverity;
            SevCheckMeasurements = ControlSettings.CheckMeasurementsSeverity;
        }

        /// <summary>
        /// Mirrors ReadValues in the other direction. A property added to this class needs a line
        /// in both methods, or its value is shown but never stored, or stored but never shown.
        /// </summary>
        internal override void SaveValues()
        {
            ControlSettings.CheckNumbers=  CheckNumbers ;
            ControlSettings.CheckTimes=  CheckTimes ;
            ControlSettings.CheckDates=  CheckDates; ;
            ControlSettings.CheckMeasurements =CheckMeasurements;

            ControlSettings.CheckNumbersSeverity=SevCheckNumbers;
            ControlSettings.CheckTimesSeverity=SevCheckTimes;
            ControlSettings.CheckDatesSeverity=SevCheckDates;
            ControlSettings.CheckMeasurementsSeverity=SevCheckMeasurements;
        }
    }
}
