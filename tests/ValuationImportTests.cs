/*
 * Tests the valuation import menu. The presenter imports file lists and queries stored rows
 * through a stub view, and helpers wait for its callbacks, read saved fund values straight from
 * the fixture's XML data file, and write one-record DBF files. Further tests cover number
 * conversion, the last trade date, and the view's path checks and remembered paths. Files are
 * written into the fixture folder; a successful import moves the file into a "处理成功" subfolder.
 * Because the data file is shared, each test binds its own fund to a fresh template.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using NPOI.POIFS.FileSystem;
using NPOI.XSSF.UserModel;
using O.BizControl.BaseControl;
using O.Common.LogicService;
using Xunit;

namespace O.Menu.Manage.ValuationImport.Tests
{
    /// <summary>
    /// 估值表导入菜单：导入、查询、记住路径、上一交易日
    /// </summary>
    [Collection("server")]
    public class ValuationImportTests
    {
        private readonly ServerFixture _server;
        private readonly ImportView _view = new ImportView();
        private readonly ValuationImportViewPresenter _presenter;

        public ValuationImportTests(ServerFixture server)
        {
            this._server = server;
            this._presenter = new ValuationImportViewPresenter(this._view);
        }

        private class ImportView : IValuationImportView
        {
            public List<ImportConfirmResultEntity> Result;
            public int Pages;

            public void OnError(Exception error)
            {
                // Rethrowing makes any presenter error fail the test.
                throw error;
            }

            public void ShowImportResult(List<ImportConfirmResultEntity> resultResult)
            {
                this.Result = resultResult;
            }

            public void DoRefresh()
            {
            }

            /// <summary>
            /// Query resets Pages to 0 and waits for a positive count; a query with no rows still
            /// reports 1 page.
            /// </summary>
            public void ResetViewStatus(int count)
            {
                this.Pages = count;
            }
        }

        private List<ImportConfirmResultEntity> Import(params FileNameInfo[] files)
        {
            // The result is cleared first so the wait ends on this import's callback and not an
            // earlier one.
            this._view.Result = null;
            this._presenter.ImportData(files.ToList());
            ServerFixture.WaitFor(() => this._view.Result != null);
            return this._view.Result;
        }

        private List<QueryDetailEntity> Query(int page, int date, string fundId)
        {
            this._view.Pages = 0;
            this._presenter.QueryData(page, date, fundId);
            ServerFixture.WaitFor(() => this._view.Pages > 0);
            // The rows themselves are read from the presenter's LocalData; the view only receives
            // the page count.
            return this._presenter.LocalData;
        }

        private string[] SavedFundValues(int date)
        {
            LSDatabase saved;
            using (FileStream stream = File.OpenRead(this._server.DataFile))
            {
                saved = (LSDatabase)new XmlSerializer(typeof(LSDatabase)).Deserialize(stream);
            }
            // Each saved fund value becomes "type:value"; for example, the shares row becomes
            // "1:1000000".
            return saved.ValuationFunds.Where(x => x.LiquidateDate == date).Select(x => x.FaType + ":" + x.FaValue).ToArray();
        }

        [Fact]
        public void ExcelImport_ReadsEachFieldFromItsTemplateColumn_AndMovesTheFile()
        {
            // Start row 3 matches WriteExcel, whose securities begin on the third sheet row.
            int template = this._server.AddTemplate("导入模板", 3);
            this._server.Bind(1, template);
            string path = this._server.WriteExcel("gz000001_20260105.xls", 2);

            List<ImportConfirmResultEntity> result = this.Import(new FileNameInfo { FundCode = "000001", FileDate = 20260105, FilePath = path });

            Assert.Equal(0, result.Single().ErrorNo);
            Assert.False(File.Exists(path));
            Assert.True(File.Exists(Path.Combine(this._server.Folder, "处理成功", "gz000001_20260105.xls")));
            List<QueryDetailEntity> rows = this.Query(1, 20260105, "1");
            QueryDetailEntity first = rows.First(x => x.SubjectNo == "110201600000");
            // The expected numbers trace back to WriteExcel with k = 0: quantity 1000, price 10.5,
            // cost 9000, market value 10500 from the formula 1000*10.5, and appreciation 500
            // parsed from text.
            Assert.Equal(new object[] { "华夏成长一号", "股票0", 1000d, 10.5, 9000d, 10500d, 500d },
                new object[] { first.FundName, first.SubjectName, first.StockAmount, first.ValuationPrice, first.ValuationCost, first.ValuationAsset, first.ValuationAssetAdd });
            // The four rows are two securities plus the 实收资本 and 资产净值 rows; the trailing row
            // without cells adds none.
            Assert.Equal(4, rows.Count);
            // Type 1 is read from the third column of the 实收资本 row, and type 2 from the sixth
            // column of the 资产净值 row.
            Assert.Equal(new[] { "1:1000000", "2:1050000.5" }, this.SavedFundValues(20260105));
        }

        [Fact]
        public void ExcelImport_ReportsFilesItCannotImport_AndSkipsBadAndEmptyRows()
        {
            this._server.Bind(2, this._server.AddTemplate("坏行模板", 3));
            // Fund 5 has no binding under company 101, which gives the first error below.
            string unbound = this._server.WriteExcel("gz000005_20260106.xls", 1);
            string noDate = this._server.WriteExcel("gz000002.xls", 1);
            //只有产品数值行、且这些行都有坏数：整个文件导入失败，它的产品数值不带到下一个文件
            string fundsOnly = this._server.WriteExcel("gz000002_20260111.xls", 0, 0);
            // Row 1 of three carries a bad appreciation value; rows 0 and 2 are still imported, as
            // the later query shows with subject codes ending 600000 and 600002.
            string badRow = this._server.WriteExcel("gz000002_20260106.xls", 3, 1);
            // An xlsx workbook is saved under an .xls name, and it still imports without error.
            string xlsx = this._server.WriteExcel("gz000002_20260109.xls", 1, -1, new XSSFWorkbook());
            //加了密码的 xlsx：OLE2 文件中只有加密信息和加密后的内容
            string locked = Path.Combine(this._server.Folder, "gz000002_20260110.xls");
            // The container holds two documents of eight zero bytes each, under the names the
            // existing comment describes.
            POIFSFileSystem encrypted = new POIFSFileSystem();
            encrypted.CreateDocument(new MemoryStream(new byte[8]), "EncryptionInfo");
            encrypted.CreateDocument(new MemoryStream(new byte[8]), "EncryptedPackage");
            using (FileStream stream = File.Create(locked))
            {
                encrypted.WriteFileSystem(stream);
            }

            List<ImportConfirmResultEntity> result = this.Import(
                new FileNameInfo { FundCode = "000005", FileDate = 20260106, FilePath = unbound },
                new FileNameInfo { FundCode = "000002", FilePath = noDate },
                new FileNameInfo { FundCode = "000002", FileDate = 20260111, FilePath = fundsOnly },
                new FileNameInfo { FundCode = "000002", FileDate = 20260106, FilePath = badRow },
                new FileNameInfo { FundCode = "000002", FileDate = 20260109, FilePath = xlsx },
                new FileNameInfo { FundCode = "000002", FileDate = 20260110, FilePath = locked });

            Assert.Equal("没有配置基金模板", result[0].ErrorInfo);
            Assert.Equal("找不到该基金，请检查基金列表是否有此基金代码！", result[1].ErrorInfo);
            Assert.Equal("导入数据有误", result[2].ErrorInfo);
            Assert.Equal(0, result[3].ErrorNo);
            Assert.Equal(0, result[4].ErrorNo);
            Assert.Contains("Encrypted", result[5].ErrorInfo);
            // The values for 20260106 come from the file with the bad row alone; the failed
            // fund-only file adds nothing to them.
            Assert.Equal(new[] { "1:1000000", "2:1050000.5" }, this.SavedFundValues(20260106));
            Assert.True(File.Exists(locked));

            //没有 Excel 无法转换时，源文件保持原样
            MethodInfo copy = typeof(ValuationImportViewPresenter).GetMethod("CopySpecialExcel", BindingFlags.NonPublic | BindingFlags.Static);
            // Reflection wraps any exception thrown by the private method in
            // TargetInvocationException.
            Assert.Throws<TargetInvocationException>(() => copy.Invoke(null, new object[] { locked }));
            Assert.True(File.Exists(locked));

            Assert.Equal(new[] { "110201600000", "110201600002", "实收资本", "资产净值" }, this.Query(1, 20260106, "2").Select(x => x.SubjectNo).ToArray());
            // Skipped bad rows are noted in the import log that the fixture registered.
            Assert.Contains("数据存在问题", File.ReadAllText(Path.Combine(this._server.Folder, "import.log")));

            //绑定的模板还没有配置明细
            this._server.Bind(2, new TemplateConfigService().AddTemplateService("空模板"));
            // The dateless file is reused here; the error comes from the bound template having no
            // columns.
            Assert.Equal("没有配置模板明细", this.Import(new FileNameInfo { FundCode = "000002", FileDate = 20260112, FilePath = noDate }).Single().ErrorInfo);
        }

        [Fact]
        public void Query_PagesByHundred_AndFiltersByDateAndFund()
        {
            this._server.Bind(3, this._server.AddTemplate("分页模板", 3));
            // 118 securities plus the 实收资本 and 资产净值 rows make 120 stored rows.
            this.Import(new FileNameInfo { FundCode = "000003", FileDate = 20260107, FilePath = this._server.WriteExcel("gz000003_20260107.xls", 118) });

            // At 100 rows a page, page 2 holds the remaining 20, and the view is told there are 2
            // pages.
            Assert.Equal(20, this.Query(2, 20260107, "3").Count);
            Assert.Equal(2, this._view.Pages);
            // Fund 2 has nothing on this date, so the list is empty but the page count is still 1.
            Assert.Empty(this.Query(1, 20260107, "2"));
            Assert.Equal(1, this._view.Pages);
        }

        [Fact]
        public void DbfImport_ReadsTheSeventeenColumns_AndRefusesOtherFiles()
        {
            string[] fields = { "LIQUIDATEDATE", "FASUBJECTNO", "FASUBJECTNAME", "STOCKAMOUNT", "FACOST", "FAPRICE", "FAASSET", "INVESTTYPE", "MARKETNOSRC",
                "TURNOVERTYPE", "REPORTCODE", "CURRENCYNO", "EXCHANGE", "FAASSETADD", "FICATIONCOST", "FAVALUE", "CAPITALPROFIT" };
            // Values follow the field order: FAASSET is 5000 on a 实收资本 row, saved as "1:5000";
            // with no FileDate given, the date comes from LIQUIDATEDATE.
            string shares = this.WriteDbf("hq000004_shares.dbf", fields, "20260111", "3304", "实收资本", "0", "0", "0", "5000", "1", "1", "1", "", "BB01", "1", "0", "0", "0", "0");
            string good = this.WriteDbf("hq000004.dbf", fields, "20260108", "3102", "股票投资", "200", "1800", "9.5", "1900", "1", "1", "1", "600000", "BB01", "1", "100", "1800", "9.5", "1900");
            // A file with a single field is refused with a format error.
            string bad = this.WriteDbf("hq000005.dbf", new[] { "FASUBJECTNO" }, "3102");

            List<ImportConfirmResultEntity> result = this.Import(
                new FileNameInfo { FundCode = "000004", FilePath = shares },
                new FileNameInfo { FundCode = "000004", FilePath = good },
                new FileNameInfo { FundCode = "000005", FilePath = bad });

            Assert.Equal(0, result[1].ErrorNo);
            Assert.Equal("导入文件格式错误，请核对导入文件", result[2].ErrorInfo);
            //没有实收资本等科目的文件，产品数值不沿用上一个文件的类型
            Assert.Equal(new[] { "1:5000" }, this.SavedFundValues(20260111));
            // The stock-only file still saves one fund value, with type '\0' and value 0.
            Assert.Equal(new[] { "\0:0" }, this.SavedFundValues(20260108));
            QueryDetailEntity row = this.Query(1, 20260108, "4").Single();
            // The expected row maps FASUBJECTNO, REPORTCODE, STOCKAMOUNT, FACOST, FAPRICE, FAASSET
            // and FAASSETADD from the good file.
            Assert.Equal(new object[] { "3102", "600000", 200d, 1800d, 9.5, 1900d, 100d },
                new object[] { row.SubjectNo, row.ReportCode, row.StockAmount, row.ValuationCost, row.ValuationPrice, row.ValuationAsset, row.ValuationAssetAdd });
        }

        /// <summary>
        /// 写一个只有一条记录的 dBase 7 文件（字段名可长于 10 个字符），日期字段为 D 型，数字为 N 型，其余为 C 型
        /// </summary>
        private string WriteDbf(string name, string[] fields, params string[] values)
        {
            // Only fields in this list get type N; LIQUIDATEDATE gets D and every other field gets
            // C.
            string[] numbers = { "STOCKAMOUNT", "FACOST", "FAPRICE", "FAASSET", "EXCHANGE", "FAASSETADD", "FICATIONCOST", "FAVALUE", "CAPITALPROFIT" };
            const int width = 20;
            Encoding gbk = Encoding.GetEncoding(936);
            List<byte> bytes = new List<byte> { 4, 126, 1, 1 };
            bytes.AddRange(BitConverter.GetBytes(1));
            // The header length counts the 68 fixed bytes written here (4 + 4 + 2 + 2 + 56), plus
            // 48 per field descriptor, plus the 0x0D terminator; for 17 fields that is 885.
            bytes.AddRange(BitConverter.GetBytes((short)(69 + 48 * fields.Length)));
            // The record length is one leading byte plus 20 bytes for each field.
            bytes.AddRange(BitConverter.GetBytes((short)(1 + width * fields.Length)));
            bytes.AddRange(new byte[56]);
            foreach (string field in fields)
            {
                byte[] descriptor = new byte[48];
                // A field name must fit before offset 32, where the type byte is written.
                Encoding.ASCII.GetBytes(field).CopyTo(descriptor, 0);
                descriptor[32] = (byte)(field == "LIQUIDATEDATE" ? 'D' : numbers.Contains(field) ? 'N' : 'C');
                descriptor[33] = width;
                bytes.AddRange(descriptor);
            }
            // 0x0D ends the descriptors; the space after it is the record's leading byte counted
            // in the record length.
            bytes.Add(0x0D);
            bytes.Add((byte)' ');
            foreach (string value in values)
            {
                byte[] text = gbk.GetBytes(value);
                bytes.AddRange(text);
                // Each value is space-padded to 20 bytes, so every value must encode to at most 20
                // bytes in code page 936, because Enumerable.Repeat rejects a negative count.
                bytes.AddRange(Enumerable.Repeat((byte)' ', width - text.Length));
            }
            string path = Path.Combine(this._server.Folder, name);
            File.WriteAllBytes(path, bytes.ToArray());
            return path;
        }

        [Fact]
        public void ConvertHelper_GivesTheDefaultForMalformedNumbers_AndDropsThousandsSeparators()
        {
            // "1.2.3" is not a valid number, so the default 5 is returned.
            Assert.Equal(5m, ConvertHelper.ToDecimal("1.2.3", 5m));

            //千分位去掉后再转换，与当前区域的千分位符号无关
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // This culture's grouping symbol is not a comma, so the result shows the comma is
            // stripped no matter which culture is current; the finally block restores the thread's
            // culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-CH");
            try
            {
                Assert.Equal(1234.5m, ConvertHelper.ToDecimal("1,234.5", 0m));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LastTradeDate_IsThePreviousWeekday()
        {
            DateTime expected = DateTime.Today.AddDays(-1);
            // Weekends are skipped, so on a Monday the expected day is the Friday before.
            while (expected.DayOfWeek == DayOfWeek.Saturday || expected.DayOfWeek == DayOfWeek.Sunday)
            {
                expected = expected.AddDays(-1);
            }

            Assert.Equal(int.Parse(expected.ToString("yyyyMMdd")), this._presenter.GetLastTradeDate());
        }

        [Fact]
        public void View_RefusesBadPaths_AndRemembersThePathsWhenClosed()
        {
            List<string> messages = ServerFixture.CaptureMessages();
            // Forward slashes are turned into backslashes so the paths built below match the paths
            // the view reports.
            string folder = this._server.Folder.Replace('/', '\\');
            using (Form form = new Form())
            {
                ValuationImportView view = new ValuationImportView();
                form.Controls.Add(view);
                form.Show();
                // Three paths separated by semicolons each break one rule: a missing folder, a
                // non-Excel extension, and a name without the underscore marker.
                ServerFixture.Find<OMemoEdit>(view, "memDirectory").EditValue = folder + "\\none\\gz_.xls;" + folder + "\\gz_.txt;" + folder + "\\gz.xls";
                ServerFixture.Find<Button>(view, "btnStart").PerformClick();
                ServerFixture.Find<OMemoEdit>(view, "memDirectory").EditValue = folder + "\\gz_.xls";
                // Closing the plugin stores the text now in the box, and the second view shows it
                // again.
                view.OnPluginClosing(EventArgs.Empty);

                //文件名中没有日期或日期不是数字：日期为 0，不沿用前一个文件的日期
                Directory.CreateDirectory(Path.Combine(this._server.Folder, "wild"));
                // Five empty files cover names with a date, names without one, and a date part
                // that is not a number.
                foreach (string name in new[] { "gz000001_20260105.xls", "gz000002_20260105.xls", "gz000001.xls", "gz000002.xls", "gz000003_abc.xls" })
                {
                    File.WriteAllText(Path.Combine(this._server.Folder, "wild", name), "");
                }
                MethodInfo wildCard = typeof(ValuationImportView).GetMethod("GetFilePathByWildCard", BindingFlags.NonPublic | BindingFlags.Instance);
                List<FileNameInfo> found = (List<FileNameInfo>)wildCard.Invoke(view, new object[] { folder + "\\wild\\gz_.xls" });
                Assert.Equal(new[] { "gz000001.xls:0", "gz000001_20260105.xls:20260105", "gz000002.xls:0", "gz000002_20260105.xls:20260105", "gz000003_abc.xls:0" },
                    found.Select(x => Path.GetFileName(x.FilePath) + ":" + x.FileDate).OrderBy(x => x, StringComparer.Ordinal).ToArray());
            }
            // All three problems come back in a single message, so each check calls Single on the
            // same list.
            Assert.Contains("none\\gz_.xls文件的路径不存在", messages.Single());
            Assert.Contains("gz_.txt文件的类型不是Excel格式文件", messages.Single());
            Assert.Contains("gz.xls文件中未找到资产代码_(日期)", messages.Single());

            using (Form form = new Form())
            {
                ValuationImportView view = new ValuationImportView();
                form.Controls.Add(view);
                form.Show();
                Assert.Equal(folder + "\\gz_.xls", ServerFixture.Find<OMemoEdit>(view, "memDirectory").EditValue);
            }
        }
    }
}
