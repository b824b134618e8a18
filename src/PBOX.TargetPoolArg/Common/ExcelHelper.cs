/*
 * Reads a spreadsheet file into a DataTable and writes a WPF DataGrid's visible bound columns out
 * as an .xls workbook. Import reads the path given to the constructor, while export writes to the
 * path passed to it. For export, each cell's text comes from following the column's binding path
 * over the row item by reflection. Columns shown through DictConverter get their codes swapped for
 * dictionary prompts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using HSUF.Framework.Models.LocalStorage;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PBOX.TargetPoolArg.Common.Converters;

namespace PBOX.TargetPoolArg
{
    /// <summary>
    /// Excel 导入导出
    /// </summary>
    public class ExcelHelper
    {
        private readonly string fileName;

        public ExcelHelper(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// 读取 Excel（.xls 或 .xlsx）到表：sheetName 为空时读第一个工作表，isFirstRowColumn 时第一行为列名；失败时经 onError 报告原因
        /// </summary>
        public DataTable ExcelToDataTable(string sheetName, bool isFirstRowColumn, Action<string> onError, out bool hasError)
        {
            hasError = false;
            try
            {
                using (var stream = File.OpenRead(fileName))
                {
                    // NPOI's WorkbookFactory detects the format from the stream content, so both
                    // .xls and .xlsx load.
                    var workbook = WorkbookFactory.Create(stream);
                    var sheet = string.IsNullOrEmpty(sheetName) ? workbook.GetSheetAt(0) : workbook.GetSheet(sheetName);
                    var formatter = new DataFormatter();
                    var table = new DataTable();
                    // The first row fixes the column count, so cells past its last cell in later
                    // rows are dropped.
                    var firstRow = sheet.GetRow(sheet.FirstRowNum);
                    for (int i = 0; i < firstRow.LastCellNum; i++)
                    {
                        // A null name lets DataTable assign default names such as Column1.
                        table.Columns.Add(isFirstRowColumn ? formatter.FormatCellValue(firstRow.GetCell(i)) : null);
                    }
                    // When the first row holds column names, data starts on the next row.
                    for (int r = isFirstRowColumn ? sheet.FirstRowNum + 1 : sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                    {
                        var row = sheet.GetRow(r);
                        // Rows that were never created come back null and are skipped, so blank
                        // rows do not appear in the table.
                        if (row == null) continue;
                        table.Rows.Add(table.Columns.Cast<DataColumn>().Select(c => (object)formatter.FormatCellValue(row.GetCell(c.Ordinal))).ToArray());
                    }
                    return table;
                }
            }
            catch (Exception e)
            {
                // Callers get null here, so they should check hasError before using the result.
                hasError = true;
                onError(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 把表格的可见列导出为 .xls：表头一行，每项一行；经 DictConverter 显示的字典值写为字典说明
        /// </summary>
        public void DataGridToExcelByNPOI(DataGrid grid, string fileName, List<UfcDictionaryItem>[] dicts)
        {
            var workbook = new HSSFWorkbook();
            var sheet = workbook.CreateSheet("Sheet1");
            // OfType keeps only bound columns, so template columns are left out.
            var columns = grid.Columns.Where(c => c.Visibility == Visibility.Visible).OfType<DataGridBoundColumn>().ToList();
            var header = sheet.CreateRow(0);
            for (int i = 0; i < columns.Count; i++)
            {
                header.CreateCell(i).SetCellValue(Convert.ToString(columns[i].Header));
            }
            foreach (var item in grid.Items)
            {
                // The header occupies row 0, so the first item goes to row 1 and each later item
                // to the next row.
                var row = sheet.CreateRow(sheet.LastRowNum + 1);
                for (int i = 0; i < columns.Count; i++)
                {
                    row.CreateCell(i).SetCellValue(CellText((Binding)columns[i].Binding, item, dicts));
                }
            }
            using (var stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }
        }

        /// <summary>
        /// 单元格绑定的值，字典值转为说明
        /// </summary>
        private static string CellText(Binding binding, object item, List<UfcDictionaryItem>[] dicts)
        {
            // A path such as "A.B" reads item.A, then .B; a null at any step yields an empty
            // string.
            var text = Convert.ToString(binding.Path.Path.Split('.').Aggregate(item, (o, p) => o?.GetType().GetProperty(p)?.GetValue(o)));
            var entry = binding.Converter is DictConverter ? binding.ConverterParameter as string : null;
            // The first dictionary list containing the column's entry is used; code "1" becomes
            // its DictPrompt, and an unmatched code stays as is.
            var dict = dicts?.FirstOrDefault(d => d != null && d.Any(x => x.DictEntry == entry));
            return dict?.FirstOrDefault(x => x.SubEntry == text)?.DictPrompt ?? text;
        }
    }
}
