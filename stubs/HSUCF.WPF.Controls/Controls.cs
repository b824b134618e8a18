// 替身（stand-in）：HSUCF.WPF.Controls 的控件。每个控件派生自最接近的 WPF 控件，只加界面绑定用到的成员。
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace HSUCF.WPF.Controls
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class HsMessageBox
    {
        public static MessageBoxResult Show(string message)
        {
            return MessageBox.Show(message);
        }

        public static MessageBoxResult Show(string message, bool isAsync)
        {
            return MessageBox.Show(message);
        }

        public static MessageBoxResult Show(string message, string caption)
        {
            return MessageBox.Show(message, caption);
        }

        public static MessageBoxResult Show(string message, string caption, MessageBoxButton button)
        {
            return MessageBox.Show(message, caption, button);
        }

        public static MessageBoxResult Show(string message, string caption, MessageBoxButton button, bool isAsync)
        {
            return MessageBox.Show(message, caption, button);
        }
    }

    /// <summary>
    /// 表格：加载后把自己交给 LoadedCommand
    /// </summary>
    public class HsDataGrid : DataGrid
    {
        public static readonly DependencyProperty LoadedCommandProperty =
            DependencyProperty.Register(nameof(LoadedCommand), typeof(ICommand), typeof(HsDataGrid));

        public HsDataGrid()
        {
            Loaded += (s, e) => LoadedCommand?.Execute(this);
        }

        public ICommand LoadedCommand
        {
            get { return (ICommand)GetValue(LoadedCommandProperty); }
            set { SetValue(LoadedCommandProperty, value); }
        }
    }

    public class HsContextMenu : ContextMenu
    {
    }

    public class HsIconButton : Button
    {
    }

    public class HsButton : Button
    {
    }

    public class HsTextBox : TextBox
    {
        /// <summary>
        /// 是否必填
        /// </summary>
        public bool IsRequired { get; set; }
    }

    /// <summary>
    /// 加载圈
    /// </summary>
    public class HsProgressRing : ProgressBar
    {
        public HsProgressRing()
        {
            IsIndeterminate = true;
        }
    }

    /// <summary>
    /// 下拉框：选择改变时执行 SelectionChangedCommand；绑定 SelectedItems 时每项带勾选框，可选多项
    /// </summary>
    public class HsComboBox : ComboBox
    {
        public static readonly DependencyProperty SelectionChangedCommandProperty =
            DependencyProperty.Register(nameof(SelectionChangedCommand), typeof(ICommand), typeof(HsComboBox));

        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register(nameof(SelectedItems), typeof(IList), typeof(HsComboBox),
                new PropertyMetadata(null, (d, e) => ((HsComboBox)d).UseCheckBoxes()));

        private string pickPath;

        /// <summary>
        /// 是否必填
        /// </summary>
        public bool IsRequired { get; set; }

        public ICommand SelectionChangedCommand
        {
            get { return (ICommand)GetValue(SelectionChangedCommandProperty); }
            set { SetValue(SelectionChangedCommandProperty, value); }
        }

        public IList SelectedItems
        {
            get { return (IList)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectionChangedCommand?.CanExecute(SelectedItem) == true)
            {
                SelectionChangedCommand.Execute(SelectedItem);
            }
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            var picks = SelectedItems?.Cast<object>().ToArray();
            SelectedItems?.Clear();
            ShowPicks();
            if (picks?.Length > 0) RaiseEvent(new SelectionChangedEventArgs(SelectionChangedEvent, picks, new object[0]));
        }

        private void UseCheckBoxes()
        {
            if (pickPath != null || SelectedItems == null) return;
            var box = new FrameworkElementFactory(typeof(CheckBox));
            box.SetBinding(ContentControl.ContentProperty, new Binding(DisplayMemberPath));
            box.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(OnPick));
            box.AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(OnPick));
            pickPath = DisplayMemberPath;
            DisplayMemberPath = null;
            ItemTemplate = new DataTemplate { VisualTree = box };
            IsEditable = true;
            IsReadOnly = true;
            IsTextSearchEnabled = false;
        }

        private void OnPick(object sender, RoutedEventArgs e)
        {
            var box = (CheckBox)sender;
            SelectedItems.Remove(box.DataContext);
            if (box.IsChecked == true) SelectedItems.Add(box.DataContext);
            ShowPicks();
        }

        private void ShowPicks()
        {
            if (SelectedItems == null || pickPath == null) return;
            Text = string.Join(",", SelectedItems.Cast<object>().Select(o => o.GetType().GetProperty(pickPath)?.GetValue(o)));
        }
    }

    /// <summary>
    /// 分页条：上一页、下一页；页码改变（翻页或绑定改变）时执行 PageIndexChangedCommand
    /// </summary>
    public class HsPagination : StackPanel
    {
        public static readonly DependencyProperty RecordCountProperty = Register(nameof(RecordCount), typeof(int));
        public static readonly DependencyProperty PageSizeProperty = Register(nameof(PageSize), typeof(int));
        public static readonly DependencyProperty MaxPageCountProperty = Register(nameof(MaxPageCount), typeof(int));
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register(nameof(PageIndex), typeof(int), typeof(HsPagination),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((HsPagination)d).PageChanged()));
        public static readonly DependencyProperty PageIndexChangedCommandProperty =
            DependencyProperty.Register(nameof(PageIndexChangedCommand), typeof(ICommand), typeof(HsPagination));

        private readonly TextBlock info = new TextBlock { Margin = new Thickness(10, 0, 10, 0), VerticalAlignment = VerticalAlignment.Center };

        public HsPagination()
        {
            Orientation = Orientation.Horizontal;
            Children.Add(PageButton("上一页", -1));
            Children.Add(info);
            Children.Add(PageButton("下一页", 1));
        }

        public int RecordCount
        {
            get { return (int)GetValue(RecordCountProperty); }
            set { SetValue(RecordCountProperty, value); }
        }

        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set { SetValue(PageSizeProperty, value); }
        }

        public int MaxPageCount
        {
            get { return (int)GetValue(MaxPageCountProperty); }
            set { SetValue(MaxPageCountProperty, value); }
        }

        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        public ICommand PageIndexChangedCommand
        {
            get { return (ICommand)GetValue(PageIndexChangedCommandProperty); }
            set { SetValue(PageIndexChangedCommandProperty, value); }
        }

        private static DependencyProperty Register(string name, Type type)
        {
            return DependencyProperty.Register(name, type, typeof(HsPagination), new PropertyMetadata(0, (d, e) => ((HsPagination)d).ShowPage()));
        }

        private Button PageButton(string caption, int step)
        {
            var button = new Button { Content = caption, Padding = new Thickness(8, 2, 8, 2) };
            button.Click += (s, e) =>
            {
                var index = PageIndex + step;
                if (index < 1 || index > MaxPageCount) return;
                PageIndex = index;
            };
            return button;
        }

        private void PageChanged()
        {
            ShowPage();
            PageIndexChangedCommand?.Execute(PageIndex);
        }

        private void ShowPage()
        {
            info.Text = string.Format("第 {0}/{1} 页，每页 {2} 条，共 {3} 条", PageIndex, MaxPageCount, PageSize, RecordCount);
        }
    }
}
