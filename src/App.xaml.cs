using System.Windows;

namespace Lotki
{
    public partial class App : Application
    {
    }
}
