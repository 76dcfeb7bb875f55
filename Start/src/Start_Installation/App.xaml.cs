using System.Windows;

namespace Start_Installation
{
    public partial class App : Application
    {

    }
}
