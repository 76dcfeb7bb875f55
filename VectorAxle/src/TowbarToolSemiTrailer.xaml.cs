/*
 * TowbarToolSemiTrailer control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace VectorAxle {

    public partial class TowbarToolSemiTrailer : UserControl {
        public TowbarToolSemiTrailer() {
            InitializeComponent();
        }
    }
}
