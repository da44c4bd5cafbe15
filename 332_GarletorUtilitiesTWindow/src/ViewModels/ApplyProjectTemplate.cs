/*
 * Holds a template's location and display name; setting Name to a different value raises
 * PropertyChanged for "Name", while setting the same value raises nothing.
 */
using System;
using System.ComponentModel;

namespace Garletor.Utilities.TWindow.ViewModels
{
    public class ApplyProjectTemplate
    {
        #region Fields
        string _name = string.Empty;
        #endregion

        #region Constructor
        public ApplyProjectTemplate()
        {
        }
        #endregion

        #region Properties
        public Uri Uri
        {
            get;
            set;
        }
        #endregion

        #region Event handlers
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                // The equality check keeps repeated assignments of an unchanged name from firing
                // change notifications.
                if (_name != value)
                {
                    _name = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Name"));
                }
            }
        }
        #endregion
    }
}
