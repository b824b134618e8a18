// 替身（stand-in）：PBOX 宿主的插件基类与窗口基类。宿主给插件设置 MenuId；没有行为库可用，所以加载后执行 DataContext 的 LoadedCommand。
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HSUCF.WPF.Core;

namespace HSUF.Framework.Core.Plugin
{
    /// <summary>
    /// 弹出窗体基类
    /// </summary>
    public class UfcWindow : Window
    {
        public UfcWindow()
        {
            Loaded += (s, e) => ExecuteLoadedCommand(DataContext);
        }

        /// <summary>
        /// 执行视图模型的 LoadedCommand
        /// </summary>
        internal static void ExecuteLoadedCommand(object dataContext)
        {
            var command = dataContext?.GetType().GetProperty("LoadedCommand")?.GetValue(dataContext) as ICommand;
            if (command?.CanExecute(null) == true)
            {
                command.Execute(null);
            }
        }
    }

    /// <summary>
    /// 插件基类
    /// </summary>
    public class PluginBase : UserControl
    {
        public PluginBase()
        {
            Loaded += (s, e) => UfcWindow.ExecuteLoadedCommand(DataContext);
        }

        /// <summary>
        /// 宿主菜单编号
        /// </summary>
        public int MenuId { get; set; } = -1;

        /// <summary>
        /// 插件所在窗体
        /// </summary>
        public Window PluginWindow
        {
            get { return Window.GetWindow(this); }
        }
    }

    /// <summary>
    /// UFC 插件基类
    /// </summary>
    public class UfcPluginBase : PluginBase
    {
        /// <summary>
        /// 创建视图模型并设为 DataContext
        /// </summary>
        protected void SetUfcViewModel<T>() where T : UfcViewModel, new()
        {
            DataContext = new T { CurrentPlugin = this };
        }
    }

    /// <summary>
    /// UFC 视图模型基类
    /// </summary>
    public class UfcViewModel : ViewModelBase
    {
        /// <summary>
        /// 所属插件
        /// </summary>
        public UfcPluginBase CurrentPlugin { get; set; }

        /// <summary>
        /// 所属插件的菜单编号，没有插件时为 -1
        /// </summary>
        public int MenuId
        {
            get { return CurrentPlugin?.MenuId ?? -1; }
        }
    }
}
