/*
 * Holds static state shared across the module: a fixed filter code list, a stock data cache field,
 * a command manager created on first use and a menu id kept in a nested class. BranchNo derives a
 * branch value from the current operator session. Initialize calls AutoMapping.CreateMapping, and
 * ToModel and ToModels map objects through AutoMapping.Mapper.
 */
namespace PBOX.TargetPoolArg
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using HSUF.Framework;
    using HSUF.Framework.Models.Overall;
    using HSUCF.WPF.Core;
    using PBOX.Domain.Models;
    using PBOX.TargetPoolArg.Core.AutoMap;
    using PBOX.TargetPoolArg.Sdk.Command;

    public static class _Context
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static _Context()
        {
            _filters = new string[] { "1", "2", "F1", "F2", "F3", "F4", "G", "S" };
            cmdManger = null;
        }

        public static readonly string[] _filters;
        public static List<StockData> tmp_stockcache;
        private static CommandManager cmdManger;

        public static int BranchNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                UfcOperator currOpeartor = HsufContext.CurrOpeartor;
                // With no current operator the result is -1.
                if (currOpeartor == null)
                {
                    return -1;
                }
                // Only an operator working outside their main branch gets a branch number; for
                // example, main 1 and operator branch 5 gives 5, while 3 and 3 gives 0.
                if (currOpeartor.MainBranchNo != currOpeartor.OperatorBranch)
                {
                    return currOpeartor.OperatorBranch;
                }
                return 0;
            }
        }

        public static CommandManager CmdManger
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Created on the first read and the same instance is returned afterwards.
                if (cmdManger == null)
                {
                    cmdManger = new CommandManager();
                }
                return cmdManger;
            }
        }

        public const string DICT_FILTER_STR = "!";
        public static int MenuId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads the nested class's value, which stays -1 until something assigns it.
                return @_.MenuId;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize()
        {
            try
            {
                AutoMapping.CreateMapping();
            }
            catch (Exception exception)
            {
                // The failure is logged with its message and swallowed, so the caller carries on.
                UcfContext.LogError((exception != null) ? exception.Message : null, "Initialize");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TDes ToModel<TSrc, TDes>(this TSrc source)
        {
            return AutoMapping.Mapper.Map<TSrc, TDes>(source);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<TDes> ToModels<TSrc, TDes>(this IEnumerable<TSrc> source)
        {
            // Builds a new list eagerly, one mapped item per source item in order; a null source
            // throws when the loop starts.
            List<TDes> models = new List<TDes>();
            foreach (TSrc item in source)
            {
                models.Add(AutoMapping.Mapper.Map<TSrc, TDes>(item));
            }
            return models;
        }

        public class @_
        {
            private static int menuId;

            [MethodImpl(MethodImplOptions.NoInlining)]
            static @_()
            {
                menuId = -1;
            }

            public static int MenuId
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return menuId;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    menuId = value;
                }
            }
        }
    }
}
