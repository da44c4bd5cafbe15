/*
 * Keeps OptionsList and Rows in step between bindable dependency properties and
 * OptionsListViewModel in both directions. Property changes push into the model, and the model's
 * PropertyChanged events for the same names push back into the properties. Because a dependency
 * property raises no change callback when it is set to the value it already holds, each round trip
 * stops after one pass.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguagesResources.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views
{
    public partial class OptionsView : UserControl
    {
        public static readonly DependencyProperty OptionsListProperty = Register<List<OptionViewModel>>(
            nameof(OptionsList),
            (s, v) => s.Model.OptionsList = v);

        public static readonly DependencyProperty RowsProperty = Register<int >(
            nameof(Rows),
            (s, v) => s.Rows = v);

        public OptionsView()
        {
            InitializeComponent();
            // The names compared here come from this view's properties, so they must stay equal to
            // the view model's property names for model changes to flow back.
            this.Model.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(OptionsList))
                    OptionsList = this.Model.OptionsList;
                else if (e.PropertyName == nameof(Rows))
                    Rows = this.Model.Rows;
            }; 
        }

        public List<OptionViewModel> OptionsList
        {
            get => (List<OptionViewModel>)GetValue(OptionsListProperty);
            set => SetValue(OptionsListProperty, value);
        }

        public int Rows
        {
            get => (int)GetValue(RowsProperty);
            set
            {
                SetValue(RowsProperty, value);
                Model.Rows = value;
            }
        }

        protected OptionsListViewModel Model => (OptionsListViewModel)Resources["ViewModel"];

        /// <summary>
        /// Properties made here bind two-way by default, and their default is default(T): null for
        /// the options list and 0 for Rows.
        /// </summary>
        private static DependencyProperty Register<T>(string name, Action<OptionsView, T> onChange)
            => DependencyProperty.Register(name, typeof(T), typeof(OptionsView),
                new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => onChange((OptionsView)d, (T)e.NewValue))
            );
    }
}
