/*
 * Code-behind for the dialog that mainly adds a target pool. It loads the XAML and binds a
 * TargetPoolAddVM configured by the caller's three integer arguments.
 */
using HSUF.Framework;
using HSUCF.WPF.Core;
using HSUF.Framework.Core.Plugin;
using HSUCF.WPF.Controls;
using PBOX.TargetPoolArg;
using PBOX.TargetPoolArg.Core;
using PBOX.TargetPoolArg.ViewModels;
using PBOX.TargetPoolArg.Views;
using PBOX.Domain.Models;
using PBOX.UI;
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
    /// 弹出对话框，最主要是新增目标池
    /// </summary>
    public partial class TargetPoolAddWnd : UfcWindow
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetPoolAddWnd(int AAction, int AMenuId, int AIsVerify)
        {
            this.InitializeComponent();
            // AAction, AMenuId and AIsVerify are passed unchanged to the view model, together with
            // Close, which the view model can call to shut this dialog.
            base.DataContext = new TargetPoolAddVM(new Action(this.Close), AAction, AMenuId, AIsVerify);
        }


    }
}
