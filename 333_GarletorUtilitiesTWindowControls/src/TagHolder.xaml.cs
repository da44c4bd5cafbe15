using System.Windows;
using System.Windows.Controls;

namespace Garletor.Utilities.TWindow.Controls
{
    /// <summary>
    /// TagHolder.xaml code behind
    /// </summary>
    public partial class TagHolder : UserControl
    {
        /// <summary>
        /// Approximate pixel width of one character of tag text, used to size the control.
        /// </summary>
        private int pixelsPerSymbol = 7;

	    public TagHolder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides FrameworkElement.Tag with a string dependency property that the inner TextBlock
        /// binds to by element name.
        /// </summary>
        public string Tag
        {
            get { return (string)GetValue(TagProperty); }
            set { SetValue(TagProperty, value); }
        }

        public TagShapeType TagType
        {
            get { return (TagShapeType)GetValue(TagTypeProperty); }
            set { SetValue(TagTypeProperty, value); }
        }

        // method that is called when TagType property is changed
        void OnTagTypeChanged()
        {
            var tagShapeType = TagType;

            // All three shapes are hidden first so only the one for the new type shows; a value
            // outside the enum leaves all hidden.
            placeholderPath.Visibility = startPath.Visibility = endPath.Visibility = Visibility.Collapsed;

            switch (tagShapeType)
            {
                case TagShapeType.Placeholder:
                    placeholderPath.Visibility = Visibility.Visible;
                    break;

                case TagShapeType.TagStart:
                    endPath.Visibility = Visibility.Visible;
                    // Shifts the text 10 pixels left toward the visible end shape; TagEnd mirrors
                    // this on the right.
                    part_textBlock.Margin = new Thickness(-10, 0, 0, 0);
                    break;

                case TagShapeType.TagEnd:
                    startPath.Visibility = Visibility.Visible;
                    part_textBlock.Margin = new Thickness(0, 0, -10, 0);
                    break;
            }
        }

        // method that is called when Tag property is changed
        void OnTagChanged()
        {
            // Width is 20 plus 7 per character, e.g. a 5-character tag gives 55. The callback does
            // not run for the default "id", so Width is only set once Tag is assigned.
            Width = 20 + (Tag ?? string.Empty).Length * pixelsPerSymbol;
        }

        #region DependencyProperties

        /// <summary>
        /// The change callback does not run for the default Placeholder, which relies on
        /// placeholderPath being visible in XAML.
        /// </summary>
        public static readonly DependencyProperty TagTypeProperty =
               DependencyProperty.Register(
                          "TagType",           // name of the property
                          typeof(TagShapeType),  // type of the property
                          typeof(TagHolder), // type of the owner - class where this property is defined.
                          new PropertyMetadata(
                              TagShapeType.Placeholder,                          // Default value
                              (obj, args) => (obj as TagHolder).OnTagTypeChanged()
                          ));     // method that is called when this property value is changed

        public static readonly DependencyProperty TagProperty = DependencyProperty.Register(
            "Tag", typeof(string), typeof(TagHolder), new PropertyMetadata("id", (sender, args) => (sender as TagHolder).OnTagChanged()));

        #endregion DependencyProperties
    }
}
