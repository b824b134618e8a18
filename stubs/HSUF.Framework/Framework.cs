// 替身（stand-in）：HSUF 框架的上下文、模型、分页、SDK 接口与工作命令，只含本模块调用的成员。
// HsufContext.ApiHandler 把请求打包交给进程内的后台替身 AssetServer；操作员、数据字典和证券列表读自 seed.json。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using HSUCF.Communication;
using HSUF.Framework.Models;
using HSUF.Framework.Models.LocalStorage;
using HSUF.Framework.Models.Overall;
using HSUF.Wpf.Core.Sdk;
using PBOX.Domain.Models;

namespace HSUF.Framework
{
    /// <summary>
    /// 框架上下文
    /// </summary>
    public static class HsufContext
    {
        /// <summary>
        /// 当前操作员
        /// </summary>
        public static UfcOperator CurrOpeartor { get; } = new UfcOperator
        {
            MainBranchNo = Seed.Operator["main_branch_no"],
            OperatorBranch = Seed.Operator["operator_branch"]
        };

        /// <summary>
        /// 后台接口调用
        /// </summary>
        public static ApiHandler ApiHandler { get; } = new ApiHandler();

        /// <summary>
        /// 系统数据字典
        /// </summary>
        public static UfcDictionary UfcDic { get; } = new UfcDictionary();
    }

    /// <summary>
    /// 后台接口调用：打包请求，交给后台，逐行解析应答
    /// </summary>
    public class ApiHandler
    {
        public TResponse Execute<TResponse>(IRequest<TResponse> request) where TResponse : IResponse, new()
        {
            using (var packer = new T2Packer())
            {
                packer.BeginPack();
                request.InitParams(packer);
                packer.EndPack();
                var response = new TResponse();
                using (var unpacker = new T2UnPacker(AssetServer.Call(request.FunctionNo, packer.PackerBuffer)))
                {
                    for (; !unpacker.IsEOF; unpacker.Next())
                    {
                        response.Parser(unpacker);
                    }
                }
                return response;
            }
        }
    }

    /// <summary>
    /// 系统数据字典
    /// </summary>
    public class UfcDictionary
    {
        /// <summary>
        /// 按字典条目取子项，排除给出的子项
        /// </summary>
        public List<UfcDictionaryItem> GetSysDictionaryByDictEntry(string dictEntry, params string[] excludedSubEntries)
        {
            return Seed.Dictionary(dictEntry)
                .Where(s => !excludedSubEntries.Contains(s.Key))
                .Select(s => new UfcDictionaryItem { DictEntry = dictEntry, SubEntry = s.Key, DictPrompt = s.Value })
                .ToList();
        }

        /// <summary>
        /// 按字典条目取子项的名称和值
        /// </summary>
        public ObservableCollection<NameValue> GetLightSysDictionaryByDictEntry(string dictEntry, string[] excludedSubEntries)
        {
            return new ObservableCollection<NameValue>(GetSysDictionaryByDictEntry(dictEntry, excludedSubEntries)
                .Select(s => new NameValue { Name = s.DictPrompt, Value = s.SubEntry }));
        }
    }

    /// <summary>
    /// 证券信息服务：种子数据中所问市场的证券
    /// </summary>
    internal class SeedStockInfoService : IStockInfoService
    {
        public List<StockData> QueryDataInfo(bool refresh, FinaceType finaceType, string[] exchangeTypes)
        {
            return Seed.Stocks.Where(s => exchangeTypes.Contains(s["exchange_type"]))
                .Select(s => new StockData { StockCode = s["stock_code"], StockName = s["stock_name"], ExchangeType = s["exchange_type"], StockType = s["stock_type"] })
                .ToList();
        }
    }
}

namespace HSUF.Framework.Models
{
    /// <summary>
    /// 名称-值
    /// </summary>
    public class NameValue
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool IsSelected { get; set; }
    }
}

namespace HSUF.Framework.Models.Overall
{
    /// <summary>
    /// 操作员
    /// </summary>
    public class UfcOperator
    {
        public int MainBranchNo { get; set; }
        public int OperatorBranch { get; set; }
    }
}

namespace HSUF.Framework.Models.LocalStorage
{
    /// <summary>
    /// 数据字典项
    /// </summary>
    public class UfcDictionaryItem
    {
        public string DictEntry { get; set; }
        public string SubEntry { get; set; }
        public string DictPrompt { get; set; }
    }
}

namespace HSUF.Framework.Core.Page
{
    /// <summary>
    /// 分页列表：当前页的数据，页码保持在 1 到总页数之间
    /// </summary>
    public class PagedList<T> : ObservableCollection<T>
    {
        public PagedList(IEnumerable<T> source, int pageIndex, int pageSize)
        {
            var all = source.ToList();
            TotalCount = all.Count;
            PageSize = pageSize;
            PageIndex = Math.Max(1, Math.Min(pageIndex, (TotalCount + pageSize - 1) / pageSize));
            foreach (var item in all.Skip((PageIndex - 1) * pageSize).Take(pageSize))
            {
                Add(item);
            }
        }

        public int TotalCount { get; }
        public int PageIndex { get; }
        public int PageSize { get; }
    }
}

namespace HSUF.Wpf.Core.Application
{
    /// <summary>
    /// 宿主服务
    /// </summary>
    public static class AppRuntime
    {
        /// <summary>
        /// 取宿主服务：本模块只取证券信息服务
        /// </summary>
        public static T GetInstance<T>()
        {
            return (T)(object)new HSUF.Framework.SeedStockInfoService();
        }
    }
}

namespace HSUF.Wpf.Core.Sdk
{
    /// <summary>
    /// 请求
    /// </summary>
    public interface IRequest<TResponse>
    {
        int FunctionNo { get; }
        void InitParams(IT2Packer packer);
    }

    /// <summary>
    /// 应答
    /// </summary>
    public interface IResponse
    {
        void Parser(IT2UnPacker unpacker);
        void Parser(object info);
    }

    /// <summary>
    /// 属性变更通知基类
    /// </summary>
    public class ObservableObject : HSUCF.WPF.Core.ObservableObject
    {
    }
}

namespace HSUF.Wpf.Core.Threading
{
    /// <summary>
    /// 命令执行结果
    /// </summary>
    public interface IWorkResult<T>
    {
        bool IsError { get; }
        T Result { get; }
        string CustErrorMessage { get; }
    }

    /// <summary>
    /// 工作命令
    /// </summary>
    public interface IWorkCommand<TRequest, TResult>
    {
        void Execute(TRequest request, Action<IWorkResult<TResult>> callback);
        void ExecuteSync(TRequest request, Action<IWorkResult<TResult>> callback);
    }

    /// <summary>
    /// 工作命令：执行功能，在调用方线程回调结果或错误
    /// </summary>
    public class WorkCommand<TRequest, TResult> : IWorkCommand<TRequest, TResult>
    {
        private readonly Func<TRequest, TResult> work;

        public WorkCommand(Func<TRequest, TResult> work)
        {
            this.work = work;
        }

        public void Execute(TRequest request, Action<IWorkResult<TResult>> callback)
        {
            var result = new WorkResult();
            try
            {
                result.Result = work(request);
            }
            catch (Exception e)
            {
                result.IsError = true;
                result.CustErrorMessage = e.Message;
            }
            callback(result);
        }

        public void ExecuteSync(TRequest request, Action<IWorkResult<TResult>> callback)
        {
            Execute(request, callback);
        }

        private class WorkResult : IWorkResult<TResult>
        {
            public bool IsError { get; set; }
            public TResult Result { get; set; }
            public string CustErrorMessage { get; set; }
        }
    }
}
