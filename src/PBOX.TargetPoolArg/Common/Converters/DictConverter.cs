/*
 * Turns a comma-separated list of dictionary sub-entry codes into their display prompts for
 * one-way WPF binding. The converter parameter names the dictionary entry, each code is looked up
 * on its own, and the results are joined again with commas.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using HSUF.Framework;

namespace PBOX.TargetPoolArg.Common.Converters
{
    ///
    /// 显示名称转换
    ///
    public class DictConverter : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or a null parameter gives an empty string, not null.
            if (value == null || parameter == null) return "";
            var strArr = value.ToString().Split(',');
            for (int i = 0; i < strArr.Count(); i++)
            {
                strArr[i] = GetDictPrompt(parameter.ToString(), strArr[i]);
            }
            return string.Join(",", strArr);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        protected string GetDictPrompt(string dictEntry,string subEntry)
        {
            if (dictEntry == null || dictEntry == string.Empty) return "";
            if (subEntry == null || subEntry == string.Empty) return "";
            var result= HsufContext.UfcDic.GetSysDictionaryByDictEntry(dictEntry).FirstOrDefault(d => d.SubEntry == subEntry);
            // A code with no matching sub-entry is kept as it is, and a blank code becomes an
            // empty string.
            return result!=null?result.DictPrompt:subEntry;
        }

        #endregion
    }
}
