/*
 * Checks ExcelHelper.ExcelToDataTable, the reader behind the code import, against a workbook
 * written by NPOI to a temporary file and against a path that does not exist. The reader is called
 * with an empty sheet name and true. It names the columns from the first row, reports problems
 * through the callback, and sets the hasError out flag.
 */
using System.IO;
using System.Linq;
using NPOI.XSSF.UserModel;
using PBOX.TargetPoolArg;
using Xunit;

namespace PBOX.TargetPoolArg.Tests
{
    /// <summary>
    /// 证券代码导入（TargetPoolAddVM.ImportExcel 的读取）
    /// </summary>
    public class ExcelHelperTests
    {
        [Fact]
        public void ImportReadsFirstSheetWithHeaderRow()
        {
            var fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var workbook = new XSSFWorkbook();
            var sheet = workbook.CreateSheet("代码");
            var header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("证券名称");
            header.CreateCell(1).SetCellValue("证券代码");
            var first = sheet.CreateRow(1);
            first.CreateCell(0).SetCellValue("平安银行");
            first.CreateCell(1).SetCellValue("000001");
            var second = sheet.CreateRow(2);
            second.CreateCell(0).SetCellValue("贵州茅台");
            // A numeric cell must come back as the text "600519", with no decimal part, while the
            // text cell "000001" above keeps its leading zeros.
            second.CreateCell(1).SetCellValue(600519);
            using (var stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }

            // The empty sheet name must reach the first sheet, and true makes row 0 the header.
            // Any error callback fails the test.
            var table = new ExcelHelper(fileName).ExcelToDataTable("", true, e => Assert.Fail(e), out var hasError);

            Assert.False(hasError);
            Assert.Equal(new[] { "000001", "600519" }, table.Rows.Cast<System.Data.DataRow>().Select(r => r["证券代码"].ToString()));
            File.Delete(fileName);
        }

        [Fact]
        public void ImportOfMissingFileReportsError()
        {
            string error = null;

            // A path that does not exist must give a null table, set hasError, and name the file
            // in the message passed to the callback.
            var table = new ExcelHelper(Path.Combine(Path.GetTempPath(), "missing-" + Path.GetRandomFileName() + ".xls")).ExcelToDataTable("", true, e => error = e, out var hasError);

            Assert.True(hasError);
            Assert.Null(table);
            Assert.Contains("missing-", error);
        }
    }
}
