/*
 * Code-behind for the main window; the constructor only loads its XAML layout.
 */
using System.Windows;

namespace PBOX.TargetPoolArg.Example
{
    /// <summary>
    /// 主窗体：两个页签各放一个插件画面，并给出菜单编号
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
