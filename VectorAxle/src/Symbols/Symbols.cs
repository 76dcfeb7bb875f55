using System.Windows.Controls;

// The value symbols the reports' ValuesContainer shows beside a value, beside VectorAxle's own
// Offset, SteeringBox and SteeringWheel symbols; no file came with these ten: blank placeholders.
namespace VectorAxle
{
    public partial class Toe : UserControl { public Toe() { InitializeComponent(); } }
    public partial class CamberSteer : UserControl { public CamberSteer() { InitializeComponent(); } }
    public partial class TotalToe : UserControl { public TotalToe() { InitializeComponent(); } }
    public partial class Twinsteer : UserControl { public Twinsteer() { InitializeComponent(); } }
    public partial class OutOfSQ : UserControl { public OutOfSQ() { InitializeComponent(); } }
    public partial class Parallelism : UserControl { public Parallelism() { InitializeComponent(); } }
    public partial class Maxturn : UserControl { public Maxturn() { InitializeComponent(); } }
    public partial class Caster : UserControl { public Caster() { InitializeComponent(); } }
    public partial class KPI : UserControl { public KPI() { InitializeComponent(); } }
    public partial class TOOT : UserControl { public TOOT() { InitializeComponent(); } }
}
