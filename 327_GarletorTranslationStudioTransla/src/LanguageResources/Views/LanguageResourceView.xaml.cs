/*
 * Exposes a language resource's name, description, languages and read-only or visibility switches
 * as bindable dependency properties. Each property forwards its new value into the
 * LanguageResourceViewModel kept under the "ViewModel" resource key. All properties are built by
 * the two Register helpers, so they share one rule: the model is updated only when a property's
 * effective value changes. This code pushes values from the view into the model only.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Garletor.Core.Globalization;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views
{
    public partial class LanguageResourceView : UserControl
    {
        /// <summary>
        /// The default is an empty array, and no change callback runs for a default value, so a
        /// view that never receives AvailableLanguages leaves the model's own list untouched.
        /// </summary>
        public static readonly DependencyProperty AvailableLanguagesProperty = Register<Language[]>(
            nameof(AvailableLanguages),
            new Language[0],
            (s, v) => s.Model.AvailableLanguages = v);

        /// <summary>
        /// A single Language instance serves as the default for every LanguageResourceView, because
        /// metadata defaults are shared across all instances of the type.
        /// </summary>
        public static readonly DependencyProperty DefaultLanguageProperty = Register<Language>(
            nameof(DefaultLanguage),
            new Language("en-US"),
            (s, v) => s.Model.DefaultLanguage = v);

        public static readonly DependencyProperty DescriptionReadOnlyProperty = Register(
            nameof(DescriptionReadOnly), false,
            (s, v) => s.Model.DescriptionReadOnly = v);

        public static readonly DependencyProperty DescriptionVisibleProperty = Register(
            nameof(DescriptionVisible), true,
            (s, v) => s.Model.DescriptionVisible = v);

        public static readonly DependencyProperty LanguageReadOnlyProperty = Register(
            nameof(LanguageReadOnly), false,
            (s, v) => s.Model.LanguageReadOnly = v);

        /// <summary>
        /// With no default given, the helper uses default(T), which is null for string, so the
        /// description reaches the model only once a non-null value is assigned.
        /// </summary>
        public static readonly DependencyProperty LanguageResourceDescriptionProperty = Register<string>(
            nameof(LanguageResourceDescription),
            (s, v) => s.Model.Description = v);

        public static readonly DependencyProperty LanguageResourceNameProperty = Register<string>(
            nameof(LanguageResourceName),
            (s, v) => s.Model.Name = v);

        public static readonly DependencyProperty LanguageResourceTemplateProperty =
            Register<ILanguageResourcesTemplate>(
                nameof(LanguageResourceTemplate),
                (s, v) => s.Model.LanguageResourceTemplate = v);

        public static readonly DependencyProperty NameReadOnlyProperty = Register(
            nameof(NameReadOnly), false,
            (s, v) => s.Model.NameReadOnly = v);

        public static readonly DependencyProperty NameVisibleProperty = Register(
            nameof(NameVisible), true,
            (s, v) => s.Model.NameVisible = v);

        /// <summary>
        /// The flag is inverted on the way in: RecognizersReadOnly = true sets
        /// RecognizersOptionsEnabled = false, and false sets it back to true.
        /// </summary>
        public static readonly DependencyProperty RecognizersReadOnlyProperty = Register(
            nameof(RecognizersReadOnly), false,
            (s, v) => s.Model.RecognizersOptionsEnabled = !v);

        public static readonly DependencyProperty ResourcesReadOnlyProperty = Register(
            nameof(ResourcesReadOnly), false,
            (s, v) => s.Model.ResourcesReadOnly = v);

        /// <summary>
        /// This flag is inverted like the recognizers flag, so WordCountFlagsReadOnly = true sets
        /// WordFlagsOptionsEnabled = false in the model.
        /// </summary>
        public static readonly DependencyProperty WordCountFlagsReadOnlyProperty = Register(
            nameof(WordCountFlagsReadOnly), false,
            (s, v) => s.Model.WordFlagsOptionsEnabled = !v);

        public LanguageResourceView()
        {
            InitializeComponent();
            NameVisible = true;
        }

        public Language[] AvailableLanguages
        {
            get => (Language[])GetValue(AvailableLanguagesProperty);
            set => SetValue(AvailableLanguagesProperty, value);
        }

        public Language DefaultLanguage
        {
            get => (Language)GetValue(DefaultLanguageProperty);
            set => SetValue(DefaultLanguageProperty, value);
        }

        public bool DescriptionReadOnly
        {
            get => (bool)GetValue(DescriptionReadOnlyProperty);
            set => SetValue(DescriptionReadOnlyProperty, value);
        }

        public bool DescriptionVisible
        {
            get => (bool)GetValue(DescriptionVisibleProperty);
            set => SetValue(DescriptionVisibleProperty, value);
        }

        public bool LanguageReadOnly
        {
            get => (bool)GetValue(LanguageReadOnlyProperty);
            set => SetValue(LanguageReadOnlyProperty, value);
        }

        public string LanguageResourceDescription
        {
            get => (string)GetValue(LanguageResourceDescriptionProperty);
            set => SetValue(LanguageResourceDescriptionProperty, value);
        }

        public string LanguageResourceName
        {
            get => (string)GetValue(LanguageResourceNameProperty);
            set => SetValue(LanguageResourceNameProperty, value);
        }

        public ILanguageResourcesTemplate LanguageResourceTemplate
        {
            get => (ILanguageResourcesTemplate)GetValue(LanguageResourceTemplateProperty);
            set => SetValue(LanguageResourceTemplateProperty, value);
        }

        public bool NameReadOnly
        {
            get => (bool)GetValue(NameReadOnlyProperty);
            set => SetValue(NameReadOnlyProperty, value);
        }

        public bool NameVisible
        {
            get => (bool)GetValue(NameVisibleProperty);
            set => SetValue(NameVisibleProperty, value);
        }

        public bool RecognizersReadOnly
        {
            get => (bool)GetValue(RecognizersReadOnlyProperty);
            set => SetValue(RecognizersReadOnlyProperty, value);
        }

        public bool ResourcesReadOnly
        {
            get => (bool)GetValue(ResourcesReadOnlyProperty);
            set => SetValue(ResourcesReadOnlyProperty, value);
        }

        public bool WordCountFlagsReadOnly
        {
            get => (bool)GetValue(WordCountFlagsReadOnlyProperty);
            set => SetValue(WordCountFlagsReadOnlyProperty, value);
        }

        /// <summary>
        /// The view model is looked up by key on every access, and a resource of another type makes
        /// the cast throw.
        /// </summary>
        protected LanguageResourceViewModel Model => (LanguageResourceViewModel)Resources["ViewModel"];

        /// <summary>
        /// This overload is for properties with no natural default: default(T) is null for
        /// reference types and false or zero for value types.
        /// </summary>
        private static DependencyProperty Register<T>(string name, Action<LanguageResourceView, T> onChange)
            => Register(name, default(T), onChange);

        /// <summary>
        /// Wraps onChange in a PropertyMetadata callback that casts the sender to
        /// LanguageResourceView and the new value to T. WPF raises that callback only when the
        /// value actually changes, so assigning the current value again does not touch the model.
        /// </summary>
        private static DependencyProperty Register<T>(string name, T defaultValue, Action<LanguageResourceView, T> onChange)
            => DependencyProperty.Register(name, typeof(T), typeof(LanguageResourceView), new PropertyMetadata(defaultValue,
                (d, e) => onChange((LanguageResourceView)d, (T)e.NewValue)));
    }
}
