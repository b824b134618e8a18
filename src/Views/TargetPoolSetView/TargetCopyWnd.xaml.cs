/*
 * Code-behind for the target pool copy pop-up. It initializes _Context, loads the XAML, and then
 * binds a new TargetCopyVM built for the given menu id.
 */
using HSUF.Framework;
using HSUF.Framework.Core.Plugin;
using HSUCF.WPF.Controls;
using PBOX.TargetPoolArg.ViewModels;
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace PBOX.TargetPoolArg.Views
{
    /// <summary>
    /// 目标池复制弹出框
    /// </summary>
    public partial class TargetCopyWnd : UfcWindow
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetCopyWnd(int AMenuId)
        {
            _Context.Initialize();
            this.InitializeComponent();
            // The view model gets this window's Close as a callback, so it can dismiss the window
            // itself.
            base.DataContext = new TargetCopyVM(new Action(this.Close), AMenuId);
        }
    }
}
