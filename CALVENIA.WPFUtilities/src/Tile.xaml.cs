/*
 * A user control that exposes a tile's caption, icon, glyph, handle, command and visibility as
 * dependency properties for XAML binding, and raises Click when its inner button is clicked.
 * Setting Show maps true to Visible and false to Hidden through a change callback. Setting
 * BackgroundColor copies the brush into the control's Background. SimulateButtonClick moves the
 * template's PART_Button into the Pressed visual state and back to Normal, so a press is shown
 * without raising Click.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using static CALVENIA.Utilities.Windows8Color;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Interaction logic for Tile.xaml
    /// </summary>
    public partial class Tile : UserControl
    {
        /// <summary>
        /// Command, Caption, Icon and Handle are registered with no metadata, so each defaults to
        /// null.
        /// </summary>
        public static DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(Tile));
        public static DependencyProperty CaptionProperty = DependencyProperty.Register(nameof(Caption), typeof(string), typeof(Tile));
        public static DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(ImageSource), typeof(Tile));
        public static DependencyProperty HandleProperty = DependencyProperty.Register(nameof(Handle), typeof(string), typeof(Tile));
        /// <summary>
        /// Defaults to true. The callback runs only when the value changes, so a tile that never
        /// sets Show keeps whatever Visibility it already has.
        /// </summary>
        public static DependencyProperty ShowProperty = DependencyProperty.Register(nameof(Show), typeof(bool), typeof(Tile),
            new PropertyMetadata(true, new PropertyChangedCallback(ShowPropertyChanged)));
        public static readonly DependencyProperty CaptionVisibilityProperty = DependencyProperty.Register(nameof(CaptionVisibility), typeof(Visibility), typeof(Tile));
        public static readonly DependencyProperty GlyphProperty = DependencyProperty.Register(nameof(Glyph), typeof(string), typeof(Tile));
        /// <summary>
        /// Any new brush, including null, is pushed into Background, so the two match whenever the
        /// brush is set through this property.
        /// </summary>
        public static readonly DependencyProperty BackgroundColorProperty = DependencyProperty.Register(nameof(BackgroundColor), typeof(Brush), typeof(Tile),
            new PropertyMetadata(null, (d, e) => ((Tile)d).Background = (Brush)e.NewValue));

        public event EventHandler Click;

        public Assembly ParentAssembly
        {
            get; set;
        }

        public Tile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden, not Collapsed, keeps the tile's layout space. The resulting IsVisible change is
        /// what ToolBar listens to when it resizes columns.
        /// </summary>
        private static void ShowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Tile tile && e.NewValue is bool show)
            {
                tile.Visibility = show ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// A symbol-font character shown in place of the icon.
        /// </summary>
        public string Glyph
        {
            get { return (string)GetValue(GlyphProperty); }
            set { SetValue(GlyphProperty, value); }
        }

        public Brush BackgroundColor
        {
            get { return (Brush)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public string Handle
        {
            get { return (string)GetValue(HandleProperty); }
            set { SetValue(HandleProperty, value); }
        }

        public bool Show
        {
            get { return (bool)GetValue(ShowProperty); }
            set { SetValue(ShowProperty, value); }
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        /// <summary>
        /// Write-only. The assigned string is used as a binding path for Caption against this
        /// tile's DataContext; for example, assigning "Name" binds Caption to the data context's
        /// Name.
        /// </summary>
        public string BindCaption
        {
            set
            {
                this.SetBinding(CaptionProperty, value);
            }
        }

        public Visibility CaptionVisibility
        {
            get { return (Visibility)GetValue(CaptionVisibilityProperty); }
            set { SetValue(CaptionVisibilityProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
        /// <summary>
        /// A plain field, not a dependency property, so it cannot be the target of a binding or a
        /// style. It defaults to Blue.
        /// </summary>
        private Windows8Colors _color = Windows8Colors.Blue;
        public Windows8Colors Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Declared below its wrapper. The wrapper reads it only when it is called, which is after
        /// static initialization has finished.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(Tile));

        /// <summary>
        /// Blocks the calling thread for 500 ms between the two state changes, so it has to be
        /// called off the UI thread. On the UI thread the Pressed state would never be rendered
        /// before Normal replaced it.
        /// </summary>
        public void SimulateButtonClick()
        {
            // press the button
            Dispatcher.Invoke(new Action(() =>
            {
                // Only the visual state changes. Button_Click does not run, so Click is not
                // raised.
                VisualStateManager.GoToState(UserControlTile.Template.FindName("PART_Button", UserControlTile) as Button, "Pressed", true);
            }));
            // wait for half a second
            System.Threading.Thread.Sleep(500);
            Dispatcher.Invoke(new Action(() =>
            {
                VisualStateManager.GoToState(UserControlTile.Template.FindName("PART_Button", UserControlTile) as Button, "Normal", true);
            }));

        }

        /// <summary>
        /// Re-raises the inner button's click as this tile's Click, with the tile as sender and
        /// empty arguments.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Click?.Invoke(this, new System.EventArgs());
        }
    }
}
