/*
 * Starts a Windows Forms host for the two valuation menus. It loads logic-service data from an XML
 * file beside the executable and picks a company from it. It then registers the controller, a log
 * manager and a session in GContext and runs MainForm. These registrations must come before
 * Application.Run, because the MainForm constructor reads the session back through
 * GContext.Get<IAppSession>().
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using O.Common.Config;
using O.Common.GlobalContext;
using O.Common.LogicService;

namespace O.Menu.Manage.ValuationImport.Example
{
    /// <summary>
    /// 示例宿主：替客户端登录、注册逻辑服务与日志，在一个窗口里打开两个菜单
    /// 用法：ValuationImportExample.exe [操作员类型，默认 2] [公司编号，默认第一家公司]
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Installing the Windows Forms context before any form exists makes work posted
            // through SynchronizationContext.Current run back on this UI thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            string folder = AppDomain.CurrentDomain.BaseDirectory;

            LSController controller = new LSController(Path.Combine(folder, "logic-service-data.xml"));
            // Queries the companies of every customer node in turn. With fewer than two arguments
            // it takes the first company found; otherwise it takes the first whose CompanyId
            // equals the parsed second argument (for example "2 105" selects company 105). First
            // throws when nothing matches, and int.Parse throws on a non-numeric argument.
            LSOUTPUT_系统类_公司节点查询 company = controller.LS_系统类_获取客户节点.Call(-1).Rows
                .SelectMany(x => controller.LS_系统类_公司节点查询.Call(new LSINPUT_系统类_公司节点查询 { NodeId = x.NodeId }, -1))
                .First(x => args.Length < 2 || x.CompanyId == int.Parse(args[1]));

            GContext.Register(controller);
            GContext.Register<ILogManager>(new LogManager(Path.Combine(folder, "valuation-import.log")));
            // Only the first character of the first argument becomes the operator type, so "12"
            // yields '1'; with no arguments the type is '2'.
            GContext.Register<IAppSession>(new AppSession
            {
                CompanyId = company.CompanyId,
                CompanyName = company.CompanyName,
                OperatorInfo = new OperatorInfo { OperatorType = args.Length > 0 ? args[0][0] : '2' }
            });
            Application.Run(new MainForm());
        }
    }

    /// <summary>
    /// 主窗口：每个菜单一页，F5 刷新当前菜单，关闭时通知各菜单
    /// </summary>
    internal class MainForm : Form
    {
        private readonly TabControl _menus = new TabControl { Dock = DockStyle.Fill };

        public MainForm()
        {
            IAppSession session = GContext.Get<IAppSession>();
            this.Text = string.Format("估值表导入 — {0}（操作员类型 {1}）", session.CompanyName, session.OperatorInfo.OperatorType);
            this.ClientSize = new Size(1400, 820);
            // KeyPreview sends key presses to the form's OnKeyDown even while a control inside a
            // menu has focus, which is what lets F5 work anywhere.
            this.KeyPreview = true;
            this.AddMenu("估值表导入", new ValuationImportView());
            this.AddMenu("估值表模板配置", new ValuationImportTemplateConfigView());
            this.Controls.Add(this._menus);
        }

        private void AddMenu(string title, OMenuBase menu)
        {
            TabPage page = new TabPage(title);
            menu.Dock = DockStyle.Fill;
            page.Controls.Add(menu);
            this._menus.TabPages.Add(page);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // The cast relies on AddMenu having made the menu the first control of each page.
            if (e.KeyCode == Keys.F5)
            {
                ((OMenuBase)this._menus.SelectedTab.Controls[0]).RefreshData();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Each menu is told it is closing before base.OnFormClosing raises the FormClosing
            // event.
            foreach (TabPage page in this._menus.TabPages)
            {
                ((OMenuBase)page.Controls[0]).OnPluginClosing(EventArgs.Empty);
            }
            base.OnFormClosing(e);
        }
    }
}
