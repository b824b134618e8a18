// 替身（stand-in）：资产管理后台。进程内按功能号应答本模块调用的九个功能，数据是 seed.json 载入的内存表。
// 列表功能按请求送来的、表中也有的字段过滤（空值和 0 不过滤，所以 branch_no 0 表示全部营业部）。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using HSUCF.Communication;

namespace HSUF.Framework
{
    /// <summary>
    /// 后台替身
    /// </summary>
    internal static class AssetServer
    {
        /// <summary>
        /// 标的池写入请求中存到标的池的字段
        /// </summary>
        private static readonly string[] PoolFields =
        {
            "targetpool_name", "targetpool_type", "ptcontrol_kind", "account_no", "account_level", "branch_no",
            "begin_date", "end_date", "pool_status", "en_ptasset_type", "en_ptasset_type_detail"
        };

        /// <summary>
        /// 各账户级别的账户表：功能号、账户字段、名称字段
        /// </summary>
        private static readonly Dictionary<string, string[]> AccountTables = new Dictionary<string, string[]>
        {
            ["0"] = new[] { "360515", "trade_unit", "client_name" },
            ["1"] = new[] { "360530", "ptinvest_account", "client_name" },
            ["2"] = new[] { "360516", "prod_account", "product_name" },
            ["3"] = new[] { "360604", "prodgroup_no", "prodgroup_name" },
            ["4"] = new[] { "120061", "branch_no", "branch_name" }
        };

        private static List<Dictionary<string, object>> Pools
        {
            get { return Seed.Tables["368016"]; }
        }

        /// <summary>
        /// 调用功能：请求包进，应答包出；出错时抛出带后台信息的异常
        /// </summary>
        public static byte[] Call(int functionNo, byte[] buffer)
        {
            var request = Rows(buffer)[0];
            switch (functionNo)
            {
                case 368016:
                    return Pack(Filter(Pools, request)
                        .Where(s => Text(request["action_in"]) != "1" || new[] { "1", "5" }.Contains(Text(s["pool_status"])))
                        .Select(PoolRow));
                case 368017:
                    return Pack(new[] { new Dictionary<string, object> { ["targetpool_id"] = SyncPool(request) } });
                case 368018:
                    ReviewPools(request);
                    return Pack(new Dictionary<string, object>[0]);
                default:
                    return Pack(Filter(Seed.Tables[functionNo.ToString()], request));
            }
        }

        /// <summary>
        /// 标的池应答行：代码放在 ptacctallowcode_clob
        /// </summary>
        private static Dictionary<string, object> PoolRow(Dictionary<string, object> pool)
        {
            var row = pool.Where(s => s.Key != "codes").ToDictionary(s => s.Key, s => s.Value);
            row["ptacctallowcode_clob"] = Pack((List<Dictionary<string, object>>)pool["codes"]);
            return row;
        }

        /// <summary>
        /// 新增(0)、修改(1)、删除(2)、撤销(3)、复制(5)；valid_flag 为 1 时只把代码追加到已有标的池
        /// </summary>
        private static int SyncPool(Dictionary<string, object> request)
        {
            var action = (int)request["action_in"];
            var codes = Rows(request.TryGetValue("ptacctallowcode_clob", out var clob) ? (byte[])clob : null);
            if (Text(request["valid_flag"]) == "1")
            {
                var target = Find((int)request["targetpool_id"]);
                MergeCodes(target, codes);
                return (int)target["targetpool_id"];
            }
            if (action == 0)
            {
                var created = new Dictionary<string, object> { ["targetpool_id"] = NextId(), ["codes"] = new List<Dictionary<string, object>>() };
                CopyFields(request, created);
                MergeCodes(created, codes);
                Pools.Add(created);
                return (int)created["targetpool_id"];
            }
            var pool = Find((int)request["targetpool_id"]);
            switch (action)
            {
                case 1:
                    CopyFields(request, pool);
                    MergeCodes(pool, codes);
                    break;
                case 2:
                    Pools.Remove(pool);
                    break;
                case 3:
                    pool["pool_status"] = request["pool_status"];
                    break;
                case 5:
                    var copy = pool.ToDictionary(s => s.Key, s => s.Value);
                    copy["targetpool_id"] = NextId();
                    copy["codes"] = ((List<Dictionary<string, object>>)pool["codes"]).Select(s => s.ToDictionary(f => f.Key, f => f.Value)).ToList();
                    copy["account_no"] = request["account_no"];
                    copy["account_level"] = request["account_level"];
                    copy["branch_no"] = request["branch_no"];
                    copy["pool_status"] = "1";
                    copy["account_name"] = AccountName(copy);
                    Pools.Add(copy);
                    return (int)copy["targetpool_id"];
                default:
                    throw new InvalidOperationException("操作类型[" + action + "]不支持。");
            }
            return (int)pool["targetpool_id"];
        }

        /// <summary>
        /// 审核通过(0)置状态 0，驳回(1)置状态 3；batch_flag 为 1 时审核 ptriskindex_clob 中的各标的池
        /// </summary>
        private static void ReviewPools(Dictionary<string, object> request)
        {
            var status = (int)request["action_in"] == 0 ? "0" : "3";
            var ids = request.TryGetValue("batch_flag", out var flag) && Text(flag) == "1"
                ? Rows((byte[])request["ptriskindex_clob"]).Select(s => (int)s["targetpool_id"]).ToList()
                : new List<int> { (int)request["targetpool_id"] };
            var pools = ids.Select(Find).ToList();
            pools.ForEach(s => s["pool_status"] = status);
        }

        private static void CopyFields(Dictionary<string, object> request, Dictionary<string, object> pool)
        {
            foreach (var field in PoolFields)
            {
                pool[field] = request[field];
            }
            pool["account_name"] = AccountName(pool);
        }

        /// <summary>
        /// 代码按市场和代码合并：已有的更新状态，没有的追加
        /// </summary>
        private static void MergeCodes(Dictionary<string, object> pool, List<Dictionary<string, object>> codes)
        {
            var list = (List<Dictionary<string, object>>)pool["codes"];
            foreach (var code in codes)
            {
                var old = list.FirstOrDefault(s => Text(s["exchange_type"]) == Text(code["exchange_type"]) && Text(s["stock_code"]) == Text(code["stock_code"]));
                if (old != null)
                {
                    old["poolcode_status"] = code["poolcode_status"];
                }
                else
                {
                    list.Add(code);
                }
            }
        }

        private static string AccountName(Dictionary<string, object> pool)
        {
            if (!AccountTables.TryGetValue(Text(pool["account_level"]), out var table)) return "";
            var account = Seed.Tables[table[0]].FirstOrDefault(s => Text(s[table[1]]) == Text(pool["account_no"]));
            return account == null ? "" : Text(account[table[2]]);
        }

        private static Dictionary<string, object> Find(int targetpoolId)
        {
            var pool = Pools.FirstOrDefault(s => (int)s["targetpool_id"] == targetpoolId);
            if (pool == null)
            {
                throw new InvalidOperationException("标的池[" + targetpoolId + "]不存在。");
            }
            return pool;
        }

        private static int NextId()
        {
            return Pools.Select(s => (int)s["targetpool_id"]).DefaultIfEmpty().Max() + 1;
        }

        private static IEnumerable<Dictionary<string, object>> Filter(List<Dictionary<string, object>> table, Dictionary<string, object> request)
        {
            var given = request.Where(s => !string.IsNullOrEmpty(Text(s.Value)) && Text(s.Value) != "0").ToList();
            return table.Where(row => given.All(s => !row.ContainsKey(s.Key) || Text(row[s.Key]) == Text(s.Value)));
        }

        private static string Text(object value)
        {
            return value is char c && c == '\0' ? "" : Convert.ToString(value);
        }

        private static List<Dictionary<string, object>> Rows(byte[] buffer)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var unpacker = new T2UnPacker(buffer))
            {
                for (; !unpacker.IsEOF; unpacker.Next())
                {
                    rows.Add(unpacker.Row());
                }
            }
            return rows;
        }

        private static byte[] Pack(IEnumerable<Dictionary<string, object>> rows)
        {
            using (var packer = new T2Packer())
            {
                packer.BeginPack();
                foreach (var row in rows)
                {
                    foreach (var field in row)
                    {
                        switch (field.Value)
                        {
                            case int i: packer.AddField(field.Key, SocketDataType.Integer, i); break;
                            case char c: packer.AddField(field.Key, SocketDataType.Character, c); break;
                            case byte[] b: packer.AddField(field.Key, SocketDataType.Clob, b); break;
                            default: packer.AddField(field.Key, SocketDataType.String, 0, Convert.ToString(field.Value)); break;
                        }
                    }
                }
                packer.EndPack();
                return packer.PackerBuffer;
            }
        }
    }

    /// <summary>
    /// 种子数据：seed.json（后台各表、操作员、数据字典、证券列表）
    /// </summary>
    internal static class Seed
    {
        private static readonly JsonElement Root = Load();

        public static readonly Dictionary<string, List<Dictionary<string, object>>> Tables =
            Root.GetProperty("tables").EnumerateObject().ToDictionary(s => s.Name, s => Rows(s.Value));

        public static Dictionary<string, int> Operator
        {
            get { return Root.GetProperty("operator").EnumerateObject().ToDictionary(s => s.Name, s => s.Value.GetInt32()); }
        }

        public static IEnumerable<Dictionary<string, string>> Stocks
        {
            get { return Root.GetProperty("stocks").EnumerateArray().Select(s => s.EnumerateObject().ToDictionary(f => f.Name, f => f.Value.GetString())); }
        }

        public static IEnumerable<KeyValuePair<string, string>> Dictionary(string dictEntry)
        {
            return Root.GetProperty("dictionaries").TryGetProperty(dictEntry, out var entry)
                ? entry.EnumerateObject().Select(s => new KeyValuePair<string, string>(s.Name, s.Value.GetString()))
                : Enumerable.Empty<KeyValuePair<string, string>>();
        }

        private static JsonElement Load()
        {
            using (var stream = typeof(Seed).Assembly.GetManifestResourceStream("seed.json"))
            {
                return JsonDocument.Parse(stream, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).RootElement.Clone();
            }
        }

        private static List<Dictionary<string, object>> Rows(JsonElement table)
        {
            return table.EnumerateArray().Select(row => row.EnumerateObject().ToDictionary(f => f.Name, f =>
                f.Value.ValueKind == JsonValueKind.Number ? f.Value.GetInt32()
                : f.Value.ValueKind == JsonValueKind.Array ? Rows(f.Value)
                : (object)f.Value.GetString())).ToList();
        }
    }
}
