using System.Runtime;
using System.Windows;

namespace Stuck_Pixels
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
