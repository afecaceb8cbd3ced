/*
 * Sets up one shared logic service for the test classes: a fresh temporary folder, a data file
 * served by LSController, an import log and an operator session, all registered in GContext. xUnit
 * builds it once for every class marked [Collection("server")], so those classes share one data
 * file and run one after another. Templates, bindings and imported rows that one test adds stay
 * visible to the tests that follow. The helpers create templates and bindings, write valuation
 * workbooks, pump the UI while waiting for background results, capture message boxes and find
 * controls, and Dispose clears the message box hook.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using O.BizControl.BaseControl;
using O.Common.Config;
using O.Common.GlobalContext;
using O.Common.LogicService;
using Xunit;

namespace O.Menu.Manage.ValuationImport.Tests
{
    /// <summary>
    /// 测试共用一个逻辑服务（临时数据文件），按宿主的方式注册；各测试类依次运行
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            // The Guid gives each run its own folder, so files written by one run never collide
            // with another run's files.
            this.Folder = Path.Combine(Path.GetTempPath(), "gz-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);
            this.DataFile = Path.Combine(this.Folder, "server.xml");
            // Tests in ValuationImportTests read this file back with XmlSerializer to check the
            // fund values the service saved.
            GContext.Register(new LSController(this.DataFile));
            GContext.Register<ILogManager>(new LogManager(Path.Combine(this.Folder, "import.log")));
            // Operator type '2' is the default session; SetTemplateTests switches to '1' briefly
            // and then calls Login('2') again to restore it.
            Login('2');
        }

        public string Folder { get; private set; }

        public string DataFile { get; private set; }

        public static void Login(char operatorType)
        {
            // Each call registers a new session object, so tests switch operator type by calling
            // it again; company 101 is the company that Bind works on.
            GContext.Register<IAppSession>(new AppSession { CompanyId = 101, CompanyName = "华夏资产", OperatorInfo = new OperatorInfo { OperatorType = operatorType } });
        }

        /// <summary>
        /// 新建模板：1 科目代码、2 科目名称、3 数量、4 单价、5 成本、6 市值、7 估值增值，数据从 startRow 行起；
        /// 产品份额取“实收资本”行第 3 列，产品净值取“资产净值”行第 6 列
        /// </summary>
        public int AddTemplate(string name, int startRow)
        {
            TemplateConfigService service = new TemplateConfigService();
            int id = service.AddTemplateService(name);
            TemplateParamEntity param = TemplateDealField.GetDealColumns();
            // Each order is a 1-based sheet column matched by position to the nine subject fields
            // from GetDealColumns, and 0 leaves a field unread. For example, the eighth field gets
            // 6, the market value column, and the third and fourth fields are not read at all.
            int[] orders = { 1, 2, 0, 0, 5, 3, 4, 6, 7 };
            for (int i = 0; i < orders.Length; i++)
            {
                param.SubjectParamEntity[i].OrderId = orders[i];
                param.SubjectParamEntity[i].StartRow = startRow;
            }
            // Fund values are read from the row whose text is the given name: OrderId 3 is the
            // third column, which is cell index 2, where WriteExcel puts 1000000 on the 实收资本 row.
            param.FundParamEntity[0].OrderId = 3;
            param.FundParamEntity[0].FaName = "实收资本";
            param.FundParamEntity[1].OrderId = 6;
            param.FundParamEntity[1].FaName = "资产净值";
            service.AddTemplateParamService(param, id);
            // Panels and presenters read templates through TemplateCache, so without the refresh
            // they would not see the new template or its columns.
            TemplateCache.Instance.Refresh();
            return id;
        }

        /// <summary>
        /// 把产品绑定到模板，替换它原有的绑定
        /// </summary>
        public void Bind(int fundId, int templateId)
        {
            SetTemplateService service = new SetTemplateService();
            // The current binding for company 101 is removed first, so the fund ends bound to this
            // template alone; SingleOrDefault throws if the fund is listed more than once.
            service.DeleteTemplateFundService(101, service.ConvertToFundmodel(service.SelectTemplateFundService(101).SingleOrDefault(x => x.FundId == fundId)));
            service.AddTemplateFundService(101, new TemplateFundRelation { CompanyId = 101, FundId = fundId, TemplateIdList = new List<int> { templateId } });
        }

        /// <summary>
        /// 写一个估值表：标题行、表头行，第 3 行起为证券行（badRow 行的估值增值不是数字，badRow 不小于 rows 时实收资本、资产净值行的也不是），然后是实收资本、资产净值行，最后是一个没有单元格的行；
        /// 默认为 xls 格式，可传入 xlsx 工作簿
        /// </summary>
        public string WriteExcel(string name, int rows, int badRow = -1, IWorkbook workbook = null)
        {
            workbook = workbook ?? new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("估值表");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("估值表");
            string[] head = { "科目代码", "科目名称", "数量", "单价", "成本", "市值", "估值增值" };
            IRow headRow = sheet.CreateRow(1);
            for (int i = 0; i < head.Length; i++)
            {
                headRow.CreateCell(i).SetCellValue(head[i]);
            }
            // Securities rows start at sheet index 2, the third row, which matches startRow 3 in
            // the templates the tests use. For k = 0 the subject code is "110201600000".
            for (int k = 0; k < rows; k++)
            {
                IRow row = sheet.CreateRow(2 + k);
                row.CreateCell(0).SetCellValue("110201" + (600000 + k));
                row.CreateCell(1).SetCellValue("股票" + k);
                row.CreateCell(2).SetCellValue(1000 + k);
                row.CreateCell(3).SetCellValue(10.5);
                row.CreateCell(4).SetCellValue(9000 + k);
                // Market value is a formula, so the reader must evaluate it: for k = 0, 1000*10.5
                // gives the 10500 that the import test expects.
                row.CreateCell(5).SetCellFormula((1000 + k) + "*10.5");
                // Valuation appreciation is written as text, "500" or "abc" on the bad row, so the
                // importer has to parse it.
                row.CreateCell(6).SetCellValue(k == badRow ? "abc" : "500");
            }
            // The fund rows follow the last security directly; with rows = 2, 实收资本 is at index 4
            // and 资产净值 at index 5.
            IRow shares = sheet.CreateRow(2 + rows);
            shares.CreateCell(0).SetCellValue("实收资本");
            shares.CreateCell(2).SetCellValue(1000000);
            IRow net = sheet.CreateRow(3 + rows);
            net.CreateCell(0).SetCellValue("资产净值");
            net.CreateCell(5).SetCellValue(1050000.5);
            // Combined with rows = 0 and badRow = 0, this makes a file whose only data rows are
            // two fund rows, each carrying a non-numeric cell.
            if (badRow >= rows)
            {
                shares.CreateCell(6).SetCellValue("abc");
                net.CreateCell(6).SetCellValue("abc");
            }
            // This row has no cells at all, so imports show whether such rows are skipped: the row
            // count checked after import does not include it.
            sheet.CreateRow(4 + rows);
            string path = Path.Combine(this.Folder, name);
            using (FileStream stream = File.Create(path))
            {
                workbook.Write(stream);
            }
            return path;
        }

        /// <summary>
        /// 等后台调用回到界面（有界面时处理消息）
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            // The loop runs at most 1000 rounds of 20 ms, about 20 seconds. DoEvents lets
            // callbacks that are posted to the UI thread run while the test waits.
            for (int i = 0; i < 1000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The final check fails the test if the condition never came true within the limit.
            Assert.True(done());
        }

        /// <summary>
        /// 收集消息框的文字，确认框一律回答“是”
        /// </summary>
        public static List<string> CaptureMessages()
        {
            List<string> messages = new List<string>();
            // Setting the hook replaces the one installed before, so only the list from the latest
            // call keeps collecting messages.
            OMsgBoxUtility.Reply = text =>
            {
                messages.Add(text);
                return DialogResult.Yes;
            };
            return messages;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers nested controls; Single throws if there is no match or more than
            // one, and the cast throws if the control has another type.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            OMsgBoxUtility.Reply = null;
        }
    }

    /// <summary>
    /// The name "server" links each [Collection("server")] class to the one shared ServerFixture.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
