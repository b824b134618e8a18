/*
 * Hosts the target pool review screen as a plugin view. The constructor calls _Context.Initialize,
 * then loads the XAML, and only then asks the base class to attach a TargetPoolReviewVM.
 */
using HSUF.Framework.Core.Plugin;
using HSUCF.WPF.Controls;
using PBOX.Domain.Models;
using PBOX.TargetPoolArg;
using PBOX.TargetPoolArg.ViewModels;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace PBOX.TargetPoolArg.Views
{
    /// <summary>
    /// TargetPoolReviewView.xaml 的交互逻辑
    /// </summary>
    public partial class TargetPoolReviewView : UfcPluginBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetPoolReviewView()
        {
            _Context.Initialize();
            this.InitializeComponent();
            // The view model is attached after InitializeComponent, so the XAML-built controls
            // already exist.
            base.SetUfcViewModel<TargetPoolReviewVM>();
        }
    }
}
