/*
 * Code-behind for the target pool review pop-up window. Its constructor only loads the XAML;
 * unlike the review view, it sets no view model or data context here.
 */
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework.Core.Plugin;
using PBOX.Domain.Models;
using PBOX.TargetPoolArg.Core;
using PBOX.TargetPoolArg.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Windows.Markup;

namespace PBOX.TargetPoolArg.Views
{
    /// <summary>
    /// 目标池审核弹出框
    /// </summary>
    public partial class TargetPoolReviewWnd : UfcWindow
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetPoolReviewWnd()
        {
            // Any bindings in this window depend on a data context assigned from outside this
            // class.
            this.InitializeComponent();
        }


    }
}
