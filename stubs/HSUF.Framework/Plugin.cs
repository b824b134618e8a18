// 替身（stand-in）：PBOX 宿主的插件基类与窗口基类。宿主给插件设置 MenuId；没有行为库可用，所以加载后执行 DataContext 的 LoadedCommand。
// 窗体在 IsStartValidation 为真时检查必填控件（IsRequired），把结果写入 HasErrors，空的控件标红。
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;

namespace HSUF.Framework.Core.Plugin
{
    /// <summary>
    /// 弹出窗体基类
    /// </summary>
    public class UfcWindow : Window
    {
        public static readonly DependencyProperty IsStartValidationProperty = DependencyProperty.Register(nameof(IsStartValidation), typeof(bool), typeof(UfcWindow),
            new PropertyMetadata(false, (d, e) => ((UfcWindow)d).Validate()));
        public static readonly DependencyProperty HasErrorsProperty = DependencyProperty.Register(nameof(HasErrors), typeof(bool), typeof(UfcWindow),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public UfcWindow()
        {
            Loaded += (s, e) => ExecuteLoadedCommand(DataContext);
            RoutedEventHandler changed = (s, e) => { if (IsStartValidation) Validate(); };
            AddHandler(Selector.SelectionChangedEvent, changed, true);
            AddHandler(TextBoxBase.TextChangedEvent, changed, true);
            AddHandler(ToggleButton.CheckedEvent, changed, true);
            AddHandler(ToggleButton.UncheckedEvent, changed, true);
        }

        /// <summary>
        /// 是否开始检查必填控件
        /// </summary>
        public bool IsStartValidation
        {
            get { return (bool)GetValue(IsStartValidationProperty); }
            set { SetValue(IsStartValidationProperty, value); }
        }

        /// <summary>
        /// 是否有必填控件为空
        /// </summary>
        public bool HasErrors
        {
            get { return (bool)GetValue(HasErrorsProperty); }
            set { SetValue(HasErrorsProperty, value); }
        }

        /// <summary>
        /// 检查必填控件（收集勾选的下拉框看勾选项，其余看选中项或文本）：检查中时空的标红，结束检查时清除标记
        /// </summary>
        private void Validate()
        {
            var hasErrors = false;
            foreach (var control in RequiredControls(this))
            {
                var comboBox = control as HsComboBox;
                var isEmpty = IsStartValidation && (comboBox == null ? string.IsNullOrWhiteSpace(((HsTextBox)control).Text)
                    : comboBox.SelectedItems != null ? comboBox.SelectedItems.Count == 0 : comboBox.SelectedItem == null);
                if (isEmpty) control.BorderBrush = Brushes.Red;
                else control.ClearValue(BorderBrushProperty);
                hasErrors |= isEmpty;
            }
            HasErrors = hasErrors;
        }

        private static IEnumerable<Control> RequiredControls(DependencyObject parent)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                if (child is HsTextBox textBox && textBox.IsRequired || child is HsComboBox comboBox && comboBox.IsRequired) yield return (Control)child;
                foreach (var control in RequiredControls(child)) yield return control;
            }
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
