/*
 * TowbarTool control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace VectorAxle {

    public partial class TowbarTool : UserControl {
        public TowbarTool() {
            InitializeComponent();
        }
    }
}
