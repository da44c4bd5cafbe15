/*
 * Exposes three WPF resource dictionaries of icons from a styles assembly. Each is built on its
 * property's first read from a pack URI and cached in a private field, so later reads return the
 * same instance.
 */
using System;
using Garletor.Desktop.Platform.Interfaces;
using System.Windows;

namespace Garletor.Desktop.Platform.WPFTools
{
    public class IconsProvider : IIconsProvider
    {
        #region Icons

        /// <summary>
        /// Each field stays null until its property is first read.
        /// </summary>
        private ResourceDictionary _serverProjectActionsIcons;
        private ResourceDictionary _userIcons;
        private ResourceDictionary _packageIcons;

        public ResourceDictionary ServerProjectActionsIcons
        {
            get
            {
                if (_serverProjectActionsIcons == null)
                {
                    // Assigning Source loads the XAML right away, so a resource that cannot be
                    // found fails on this first read rather than when the provider is constructed.
                    _serverProjectActionsIcons =
                        new ResourceDictionary
                        {
                            Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/ServerProjectActions.xaml", UriKind.RelativeOrAbsolute)
                        };
                }
                return _serverProjectActionsIcons;
            }
        }

        public ResourceDictionary UserIcons
        {
            get
            {
                if (_userIcons == null)
                {
                    _userIcons =
                        new ResourceDictionary
                        {
                            Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/UserIcons.xaml", UriKind.RelativeOrAbsolute)
                        };
                }
                return _userIcons;
            }
        }

        /// <summary>
        /// Loads from ProjectPackageActionsIcons.xaml, whose file name differs from this property's
        /// name.
        /// </summary>
        public ResourceDictionary PackageIcons
        {
            get
            {
                if (_packageIcons == null)
                {
                    // Created once; if the load throws, the field stays null and the next read
                    // tries again.
                    _packageIcons =
                        new ResourceDictionary
                        {
                            Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/ProjectPackageActionsIcons.xaml", UriKind.RelativeOrAbsolute)
                        };
                }
                return _packageIcons;
            }
        }

        #endregion
    }
}
