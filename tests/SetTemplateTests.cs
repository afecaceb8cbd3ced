/*
 * Tests the set-template page. The presenter is driven through a stub view that stores the
 * relations it gets back, and the panel and the AddTemplateRelation dialog are hosted in real
 * forms. Presenter results arrive later through CallBackGetRelation, so Relation clears the last
 * result, requests a company's relations and pumps the UI until the new list arrives. Most
 * bindings here use company 102 and fund 5, whereas the fixture's Bind works on company 101.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using Xunit;

namespace O.Menu.Manage.ValuationImport.Tests
{
    /// <summary>
    /// 估值表模板配置菜单的设置模板页：公司、产品与模板的绑定
    /// </summary>
    [Collection("server")]
    public class SetTemplateTests
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test gets a fresh view
        /// and presenter.
        /// </summary>
        private readonly SetView _view = new SetView();
        private readonly SetTemplatePresenter _presenter;

        public SetTemplateTests(ServerFixture server)
        {
            this._server = server;
            this._presenter = new SetTemplatePresenter(this._view);
        }

        private class SetView : ISetTemplateView
        {
            public List<TemplateFundRelation> Relations;

            public void OnError(Exception exception)
            {
                // The error is rethrown instead of recorded, so the tests here expect no server
                // errors.
                throw exception;
            }

            public void CallBackGetRelation(List<TemplateFundRelation> result)
            {
                this.Relations = result;
            }
        }

        private TemplateFundRelation Relation(int companyId, int fundId)
        {
            // Clearing the result first makes WaitFor wait for this request's callback instead of
            // returning the previous list at once.
            this._view.Relations = null;
            this._presenter.GetSingleRelation(companyId);
            ServerFixture.WaitFor(() => this._view.Relations != null);
            // Single throws unless the fund appears exactly once in the company's list.
            return this._view.Relations.Single(x => x.FundId == fundId);
        }

        [Fact]
        public void Presenter_BindsAFundToATemplate_AndDefaultImportUnbindsIt()
        {
            int template = this._server.AddTemplate("绑定模板", 3);
            TemplateFundRelation fund = this.Relation(102, 5);
            // A fund with no binding is still listed, with an empty template list.
            Assert.Empty(fund.TemplateIdList);

            // The old relation is deleted before the new one is added, the same order that the
            // fixture's Bind uses.
            this._presenter.DeleteSingleRelation(102, fund);
            this._presenter.AddSingleRelation(102, new TemplateFundRelation
            {
                CompanyId = 102,
                FundId = 5,
                TemplateIdList = new List<int> { template },
                FaimpSource = "D:\\gz\\",
                FileDateFormat = "yyyymmdd",
                FilePassWord = Base64Helper.Base64Encode("pw12")
            });
            fund = this.Relation(102, 5);
            // The fund code comes back as the six-digit "000005" for fund id 5.
            Assert.Equal(new object[] { template, "000005", "D:\\gz\\", "yyyymmdd", "****" },
                new object[] { fund.TemplateIdList.Single(), fund.FundCode, fund.FaimpSource, fund.FileDateFormat, fund.FilePassWord });

            // After the binding is deleted, the fund is still listed, now with no templates.
            this._presenter.DeleteSingleRelation(102, fund);
            Assert.Empty(this.Relation(102, 5).TemplateIdList);
        }

        [Fact]
        public void Presenter_ListsCompaniesOnlyForTheOperatorWhoSeesThemAll()
        {
            try
            {
                // With operator type '1', GetAllCompany returns null. The finally block restores
                // type '2' even if the assertion fails, so later tests still see every company.
                ServerFixture.Login('1');
                Assert.Null(this._presenter.GetAllCompany());
            }
            finally
            {
                ServerFixture.Login('2');
            }
            // Both companies are expected, in this order, for operator type '2'.
            Assert.Equal(new[] { "华夏资产", "南方投资" }, this._presenter.GetAllCompany().Select(x => x.CompanyName));
        }

        [Fact]
        public void Panel_SearchesCompaniesByName_AndListsThePickedCompanysFunds()
        {
            int template = this._server.AddTemplate("面板模板", 3);
            // The fund is bound directly through the service so that the panel's fund grid shows
            // fund 5 with one template.
            new SetTemplateService().AddTemplateFundService(102, new TemplateFundRelation { CompanyId = 102, FundId = 5, TemplateIdList = new List<int> { template } });
            using (Form form = new Form())
            {
                SetTemplatePanel panel = new SetTemplatePanel();
                int visibleChanged = 0;
                panel.VisibleChanged += (s, e) => visibleChanged++;
                form.Controls.Add(panel);
                form.Show();
                OGridView companies = (OGridView)ServerFixture.Find<OGridControl>(panel, "gc_company").MainView;
                OGridView funds = (OGridView)ServerFixture.Find<OGridControl>(panel, "gcSelectTemplate").MainView;

                // The company grid is filtered at once, so it is checked right away; the picked
                // company's funds load in the background, hence the WaitFor.
                ServerFixture.Find<OSearchBox>(panel, "SearchBox_company").Value = "南方";

                Assert.Equal("南方投资", ((CompanyInfoViewModel)companies.GetRow(0)).CompanyName);
                Assert.Null(companies.GetRow(1));
                ServerFixture.WaitFor(() => funds.GetRow(0) is TemplateFundRelation && ((TemplateFundRelation)funds.GetRow(0)).FundName == "南方优选一号");
                int shown = visibleChanged;
                panel.Visible = false;
                panel.Visible = true;
                // Hiding and then showing the panel must raise VisibleChanged exactly twice.
                Assert.Equal(shown + 2, visibleChanged);

                //解除绑定后产品列表重新读取
                Func<TemplateFundRelation> fund5 = () => Enumerable.Range(0, 2).Select(i => funds.GetRow(i) as TemplateFundRelation).Single(x => x.FundId == 5);
                // fund5 looks only at the first two grid rows, so fund 5 must be one of them.
                ServerFixture.WaitFor(() => fund5().TemplateIdList.Count == 1);
                // The private method is reached by name through reflection; the new relation
                // carries no template list, and the grid then reloads with fund 5 unbound.
                typeof(SetTemplatePanel).GetMethod("DeleteAndSaveRelation", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(panel, new object[] { fund5(), new TemplateFundRelation { CompanyId = 102, FundId = 5 } });
                ServerFixture.WaitFor(() => fund5().TemplateIdList.Count == 0);
            }
        }

        [Fact]
        public void Dialog_RefusesHalfFilledForms_AndHandsOnTheNewBinding()
        {
            int template = this._server.AddTemplate("对话框模板", 3);
            // This template is added through the service without any columns, so the cache is
            // refreshed by hand to make it selectable in the dialog.
            int withoutCode = new TemplateConfigService().AddTemplateService("无科目列模板");
            TemplateCache.Instance.Refresh();
            List<string> messages = ServerFixture.CaptureMessages();
            TemplateFundRelation saved = null;
            // The dialog calls back with the old and the new relation; only the new one is kept,
            // and it stays null while the form is refused.
            using (AddTemplateRelation dialog = new AddTemplateRelation(new TemplateFundRelation { CompanyId = 102, FundId = 5 }, (o, n) => saved = n))
            {
                dialog.Show();
                OLabelComboBox templates = ServerFixture.Find<OLabelComboBox>(dialog, "cboTemplateFund");
                OLabelTextBox folder = ServerFixture.Find<OLabelTextBox>(dialog, "olbFaimpDataSource");
                OLabelComboBox dateFormat = ServerFixture.Find<OLabelComboBox>(dialog, "olbDateFormat");
                OLabelTextBox password = ServerFixture.Find<OLabelTextBox>(dialog, "olbFilePassWord");
                Button ok = ServerFixture.Find<Button>(dialog, "btnOK");

                // Four refused clicks follow: a template with no columns, a folder without a date
                // format, a date format without a folder, and a password without both. Each click
                // adds one message, in the order checked below.
                templates.Value = withoutCode.ToString();
                ok.PerformClick();
                templates.Value = template.ToString();
                folder.Value = "D:\\gz\\";
                ok.PerformClick();
                folder.Value = "";
                dateFormat.Value = "yyyymmdd";
                ok.PerformClick();
                dateFormat.Value = "";
                password.Value = "pw12";
                ok.PerformClick();
                Assert.Null(saved);

                folder.Value = "D:\\gz\\";
                dateFormat.Value = "yyyymmdd";
                // With template, folder and date format all filled in, the dialog closes with OK
                // and passes on the binding; the password is stored Base64-encoded.
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            Assert.Equal(new[]
            {
                "请选择要绑定的产品",
                "请选择数据源文件日期格式，或将数据源文件存放位置留空",
                "请输入数据源文件存放位置，或当将日期格式留空",
                "数据源文件日期格式和文件存放位置为必填项才可填写文件密码，请完成以上两项后再填写文件密码。"
            }, messages);
            Assert.Equal(new object[] { template, "D:\\gz\\", "yyyymmdd", Base64Helper.Base64Encode("pw12") },
                new object[] { saved.TemplateIdList.Single(), saved.FaimpSource, saved.FileDateFormat, saved.FilePassWord });
        }
    }
}
