/*
 * Plugin view for setting investment instruction target pools. The constructor loads the XAML and
 * attaches a TargetPoolSetVM, and two event handlers adjust context menus on the window's
 * controls.
 */
using HSUF.Framework;
using HSUF.Framework.Core.Plugin;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using PBOX.Domain.Models;
using PBOX.TargetPoolArg;
using PBOX.TargetPoolArg.ViewModels;
using PBOX.UI.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Windows.Markup;

namespace PBOX.TargetPoolArg.Views
{
    /// <summary>
    /// TargetPoolSetView.xaml 的交互逻辑
    /// 投资指令目标池设置
    /// </summary>
    public partial class TargetPoolSetView : UfcPluginBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetPoolSetView()
        {
            this.InitializeComponent();
            base.SetUfcViewModel<TargetPoolSetVM>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HsIconButton_Click(object sender, RoutedEventArgs e)
        {
            // The menu is anchored to the clicked button so it opens beside it; if the sender is
            // not an HsIconButton, the placement target becomes null.
            this.contextMenu.PlacementTarget = sender as HsIconButton;
            this.contextMenu.IsOpen = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TargetPoolSetList_Initialized(object sender, EventArgs e)
        {
            // When the list initializes, the grid's own context menu is cleared, so right-clicking
            // the grid opens no menu from it.
            this.AllDataGrid.ContextMenu = null;
        }
    }
}
