/*
 * Lays tiles out side by side in a grid, with one column per tile in the order of the Tiles
 * collection. Adding tiles to Tiles creates their columns and places them. When a tile's IsVisible
 * changes, its column switches between star width and zero width, so the visible tiles share the
 * space. Repaint re-applies the widths from each tile's Visibility whenever the toolbar itself
 * becomes visible.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Interaction logic for ToolBar.xaml
    /// </summary>
    public partial class ToolBar : UserControl
    {
        /// <summary>
        /// The tiles shown in the tool bar
        /// </summary>
        public ObservableCollection<Tile> Tiles { get; set; } = new ObservableCollection<Tile>();

        /// <summary>
        /// Star width splits the free space evenly among the star columns. Zero width removes a
        /// hidden tile's column from the layout.
        /// </summary>
        static GridLength GRID_STAR = new GridLength(1, GridUnitType.Star);
        static GridLength GRID_ZERO = new GridLength(0);

        /// <summary>
        /// New instance
        /// </summary>
        public ToolBar()
        {
            this.InitializeComponent();
            // Hooked after InitializeComponent so that ToolBarGrid exists when the first tile is
            // added.
            Tiles.CollectionChanged += Tiles_CollectionChanged;
            IsVisibleChanged += ToolBar_IsVisibleChanged;
        }

        private void ToolBar_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool newValue = (bool)e.NewValue;
            if (newValue)
            {
                // While the toolbar is hidden, every tile's IsVisible turns false and
                // T_IsVisibleChanged zeroes each column. Repaint sets the widths again from each
                // tile's own Visibility.
                Repaint();
            }
        }
        private void Repaint()
        {
            // Assumes column i belongs to Tiles[i]. This holds as tiles are added, because each
            // added tile adds one column.
            for (int i = 0; i < Tiles.Count; ++i)
            {
                if (Tiles[i].Visibility == Visibility.Visible)
                {
                    ToolBarGrid.ColumnDefinitions[i].Width = GRID_STAR;
                }
                else
                {
                    ToolBarGrid.ColumnDefinitions[i].Width = GRID_ZERO;
                }
            }
        }

        /// <summary>
        /// Text display
        /// </summary>
        /// <param name="index">Index of tile</param>
        /// <param name="text">Text of tile</param>
        public void SetTextTile(int index, string text)
        {
            // The index must be within Tiles, or the collection throws
            // ArgumentOutOfRangeException.
            Tiles[index].Caption = text;
        }

        public void ShowTile(int index, bool show)
        {
            // Uses Hidden; the tile's IsVisibleChanged handler then sets its column width.
            Tiles[index].Visibility = show ? Visibility.Visible : Visibility.Hidden;
        }

        private void Tiles_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only added items are processed here.
            if (e.NewItems != null)
            {
                foreach (Tile t in e.NewItems)
                {
                    // Each new tile gets font size 24 and stretches to fill its column.
                    t.FontSize = 24;
                    ToolBarGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    t.HorizontalAlignment = HorizontalAlignment.Stretch;
                    ToolBarGrid.Children.Add(t);
                    t.IsVisibleChanged += T_IsVisibleChanged;
                }
                // reset columns
                var index = 0;
                // Renumbers every tile by its position in Tiles, so a tile inserted in the middle
                // shifts the tiles after it one column to the right.
                foreach (Tile t in Tiles)
                {
                    Grid.SetColumn(t, index++);
                }

            }
        }

        private void T_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // if not visible, set the column to zero
            if (sender is Tile tile)
            {
                // The collection index doubles as the column index, because columns are created in
                // step with Tiles.
                var index = Tiles.IndexOf(tile);
                // did we find it
                if (index >= 0)
                {
                    // zero width when hidden, star width when visible
                    ToolBarGrid.ColumnDefinitions[index].Width = (bool)e.NewValue ? GRID_STAR : GRID_ZERO;
                }
            }
        }
    }
}
