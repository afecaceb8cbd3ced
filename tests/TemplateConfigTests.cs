/*
 * Tests the template configuration page. The presenter is driven through a stub view that counts
 * finish callbacks and keeps the last error, and the panel is hosted in a real form. Edit
 * snapshots the finish count, runs one presenter call and waits until that count rises or an error
 * appears, so one helper covers both accepted and refused edits. Templates persist in the shared
 * data file, so each test uses its own names and finds its templates by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using Xunit;

namespace O.Menu.Manage.ValuationImport.Tests
{
    /// <summary>
    /// 估值表模板配置菜单的模板配置页：列出、搜索、增改删模板，配置模板的列
    /// </summary>
    [Collection("server")]
    public class TemplateConfigTests
    {
        private readonly ServerFixture _server;
        private readonly TemplateView _view = new TemplateView();
        private readonly TemplateConfigPresenter _presenter;

        public TemplateConfigTests(ServerFixture server)
        {
            this._server = server;
            this._presenter = new TemplateConfigPresenter(this._view);
        }

        private class TemplateView : ITemplateConfigView
        {
            /// <summary>
            /// The counters are never reset; callers compare them with a value taken before the
            /// call.
            /// </summary>
            public int Finished;
            public int ParamFinished;
            public Exception Error;

            public void OnError(Exception exception)
            {
                // Errors are recorded instead of thrown, because some tests check the refusal
                // message.
                this.Error = exception;
            }

            public void FinishTemplateEdit()
            {
                this.Finished++;
            }

            public void FinishTemplateParamEdit()
            {
                this.ParamFinished++;
            }

            public void RefreshTemplate()
            {
            }

            public void SetDealParam(int templateId)
            {
            }
        }

        private void Edit(Action<TemplateEntity> edit, TemplateEntity template)
        {
            int finished = this._view.Finished;
            // Clearing Error keeps an earlier refusal from ending the wait or being mistaken for
            // this call's result.
            this._view.Error = null;
            edit(template);
            ServerFixture.WaitFor(() => this._view.Finished > finished || this._view.Error != null);
        }

        [Fact]
        public void Presenter_AddsRenamesDeletesTemplates_RefusingDuplicatesAndBoundOnes()
        {
            this.Edit(this._presenter.AddTemplate, new TemplateEntity { TemplateName = "模板甲" });
            // AddTemplate returns no id, so the new template is looked up by name in the tree.
            TemplateEntity added = this._presenter.GetTemplateTree().Single(x => x.TemplateName == "模板甲");

            // A second template with the same name is refused with an error, and the finish count
            // does not move.
            this.Edit(this._presenter.AddTemplate, new TemplateEntity { TemplateName = "模板甲" });
            Assert.Equal("模版名称重复", this._view.Error.Message);

            this.Edit(this._presenter.UpdateTemplate, new TemplateEntity { TemplateId = added.TemplateId, TemplateName = "模板乙" });
            Assert.Equal("模板乙", this._presenter.GetTemplateTree().Single(x => x.TemplateId == added.TemplateId).TemplateName);

            // Binding fund 4 of company 101 to the template makes the next delete fail.
            this._server.Bind(4, added.TemplateId);
            this.Edit(this._presenter.DeleteTemplate, added);
            Assert.Equal("请先解除模版与基金的关系,再删除模板", this._view.Error.Message);

            // The binding is removed by building the relation directly, after which the same
            // delete succeeds.
            new SetTemplateService().DeleteTemplateFundService(101, new SetTemplateService().ConvertToFundmodel(new TemplateFundRelation { CompanyId = 101, FundId = 4, TemplateIdList = new List<int> { added.TemplateId } }));
            this.Edit(this._presenter.DeleteTemplate, added);
            Assert.Null(this._view.Error);
            Assert.DoesNotContain(this._presenter.GetTemplateTree(), x => x.TemplateId == added.TemplateId);
        }

        [Fact]
        public void Presenter_SavesTheColumns_AndTheTemplateShowsThemNumbered()
        {
            this.Edit(this._presenter.AddTemplate, new TemplateEntity { TemplateName = "列模板" });
            int id = this._presenter.GetTemplateTree().Single(x => x.TemplateName == "列模板").TemplateId;
            // The cached parameter object is changed in place and then passed to
            // UpdateTemplateParam.
            TemplateParamEntity param = TemplateCache.Instance.GetPK(id).CurrentDealParamList;
            param.SubjectParamEntity.Single(x => x.FieldName == TemplateDealField.CNS_财务科目编码).OrderId = 2;
            param.SubjectParamEntity.Single(x => x.FieldName == TemplateDealField.CNS_证券市值).OrderId = 5;
            param.SubjectParamEntity.ForEach(x => x.StartRow = 4);
            param.FundParamEntity[1].OrderId = 12;
            param.FundParamEntity[1].FaName = "资产净值";

            this._presenter.UpdateTemplateParam(param, id);
            // ParamFinished starts at 0 in each test instance, so 1 means this save has finished.
            ServerFixture.WaitFor(() => this._view.ParamFinished == 1);

            TemplateParamEntity saved = TemplateCache.Instance.GetPK(id).CurrentDealParamList;
            // A non-zero order shows as a circled number plus a space, and 0 shows as empty: order
            // 2 on the first field gives "⓶ ", and order 5 on the eighth field gives "⓹ ".
            Assert.Equal(new[] { "⓶ ", "", "", "", "", "", "", "⓹ ", "" }, saved.SubjectParamEntity.Select(x => x.OrderWithChinese).ToArray());
            Assert.All(saved.SubjectParamEntity, x => Assert.Equal(4, x.StartRow));
            Assert.Equal(new[] { "", "⓬ " }, saved.FundParamEntity.Select(x => x.OrderWithChinese).ToArray());
            Assert.Equal("资产净值", saved.FundParamEntity[1].FaName);
        }

        [Fact]
        public void Panel_SearchesTemplatesByName_AndRefusesIncompleteColumns()
        {
            // These templates are added through the service rather than the presenter, so the
            // cache is refreshed before the panel loads them.
            TemplateConfigService service = new TemplateConfigService();
            service.AddTemplateService("检索一号");
            int id = service.AddTemplateService("检索二号");
            TemplateCache.Instance.Refresh();
            List<string> messages = ServerFixture.CaptureMessages();
            using (Form form = new Form())
            {
                TemplateConfigPanel panel = new TemplateConfigPanel();
                form.Controls.Add(panel);
                form.Show();
                OTreeList tree = ServerFixture.Find<OTreeList>(panel, "treelistTemplate");
                OSearchBox search = ServerFixture.Find<OSearchBox>(panel, "searchBoxBasket");
                Button save = ServerFixture.Find<Button>(panel, "btnSave");

                search.Value = "检索";
                // The names are sorted before comparing, because only the set is checked and not
                // the tree's order.
                Assert.Equal(new[] { "检索一号", "检索二号" }, ((List<TemplateEntity>)tree.DataSource).Select(x => x.TemplateName).OrderBy(x => x));
                search.Value = "检索二";
                // Narrowing the search to one template also moves the tree focus to it.
                Assert.Equal(id, ((TemplateEntity)tree.GetDataRecordByNode(tree.FocusedNode)).TemplateId);

                // Five save clicks in this block, with one edit made straight in the cached
                // parameters, yield the three refusals checked at the end, in that order.
                save.PerformClick();
                save.PerformClick();
                TemplateCache.Instance.GetPK(id).CurrentDealParamList.SubjectParamEntity[0].OrderId = 1;
                save.PerformClick();

                //取消后未保存的修改不留在模板里
                ServerFixture.Find<Button>(panel, "btnCancel").PerformClick();
                // After cancel, the first field's order is back to 0, although the change was made
                // directly in the cached object.
                Assert.Equal(0, TemplateCache.Instance.GetPK(id).CurrentDealParamList.SubjectParamEntity[0].OrderId);
                save.PerformClick();
                save.PerformClick();
            }
            Assert.Equal(new[] { "模板中科目和金额必须配置！", "成本价和市场价必须配置一个！", "模板中科目和金额必须配置！" }, messages);
        }
    }
}
