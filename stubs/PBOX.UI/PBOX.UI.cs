// 替身（stand-in）：PBOX.UI 的搜索框与 PBOX.Domain 的证券信息服务接口，只含本模块调用的成员。
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PBOX.UI.UserControls
{
    /// <summary>
    /// 搜索框：回车时执行 SearchCommand
    /// </summary>
    public class SearchTextBoxUC : TextBox
    {
        public static readonly DependencyProperty SearchCommandProperty =
            DependencyProperty.Register(nameof(SearchCommand), typeof(ICommand), typeof(SearchTextBoxUC));

        public ICommand SearchCommand
        {
            get { return (ICommand)GetValue(SearchCommandProperty); }
            set { SetValue(SearchCommandProperty, value); }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Enter)
            {
                GetBindingExpression(TextProperty)?.UpdateSource();
                SearchCommand?.Execute(Text);
            }
        }
    }
}

namespace PBOX.Domain.Models
{
    /// <summary>
    /// 融资类型
    /// </summary>
    public enum FinaceType
    {
        NoNeed
    }

    /// <summary>
    /// 证券信息
    /// </summary>
    public class StockData
    {
        public string StockCode { get; set; }
        public string StockName { get; set; }
        public string ExchangeType { get; set; }
        public string StockType { get; set; }
    }

    /// <summary>
    /// 证券信息服务
    /// </summary>
    public interface IStockInfoService
    {
        List<StockData> QueryDataInfo(bool refresh, FinaceType finaceType, string[] exchangeTypes);
    }
}
