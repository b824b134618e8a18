// 替身（stand-in）：HSUCF.WPF.Core 的视图模型基类、命令、日志与事件聚合器，只含本模块调用的成员。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows.Input;

namespace HSUCF.WPF.Core
{
    /// <summary>
    /// 属性变更通知基类
    /// </summary>
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 按属性表达式通知变更
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// 视图模型基类：属性值按名称保存
    /// </summary>
    public class ViewModelBase : ObservableObject
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        protected T GetValue<T>(Expression<Func<T>> property)
        {
            return values.TryGetValue(((MemberExpression)property.Body).Member.Name, out var value) ? (T)value : default(T);
        }

        protected void SetValue<T>(Expression<Func<T>> property, T value)
        {
            var name = ((MemberExpression)property.Body).Member.Name;
            values[name] = value;
            RaisePropertyChanged(name);
        }
    }

    /// <summary>
    /// 无参命令
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action execute, Func<bool> canExecute = null)
            : base(o => execute(), canExecute == null ? (Predicate<object>)null : o => canExecute())
        {
        }
    }

    /// <summary>
    /// 带参数命令
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Predicate<T> canExecute;

        public RelayCommand(Action<T> execute) : this(execute, null)
        {
        }

        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { System.Windows.Input.CommandManager.RequerySuggested += value; }
            remove { System.Windows.Input.CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter is T value ? value : default(T));
        }

        public void Execute(object parameter)
        {
            execute(parameter is T value ? value : default(T));
        }
    }

    /// <summary>
    /// 对象扩展
    /// </summary>
    public static class ObjectExtensions
    {
        public static T CastTo<T>(this object obj)
        {
            return (T)obj;
        }
    }

    /// <summary>
    /// 消息处理接口
    /// </summary>
    public interface IHandle<T>
    {
        void MsgHandle(T value, string srcHandleID = null);
    }

    /// <summary>
    /// 事件聚合器：按事件编号分发消息
    /// </summary>
    public class EventAggregator
    {
        private readonly Dictionary<string, List<object>> subscribers = new Dictionary<string, List<object>>();

        public void Subscribe(object subscriber, string id)
        {
            if (!subscribers.TryGetValue(id, out var list))
            {
                subscribers[id] = list = new List<object>();
            }
            list.Add(subscriber);
        }

        public void Publish<T>(string id, T value, string srcHandleID = null)
        {
            if (!subscribers.TryGetValue(id, out var list)) return;
            foreach (var handler in list.ToArray())
            {
                (handler as IHandle<T>)?.MsgHandle(value, srcHandleID);
            }
        }
    }

    /// <summary>
    /// 框架上下文：日志与事件
    /// </summary>
    public static class UcfContext
    {
        public static EventAggregator EventAggregator { get; } = new EventAggregator();

        public static void LogError(string msg, string source = null)
        {
            Trace.TraceError(source == null ? msg : source + ": " + msg);
        }

        public static void LogWarn(string msg)
        {
            Trace.TraceWarning(msg);
        }
    }
}
