/*
 * Presenter for editing valuation templates and their parameters. Each edit (add, rename, delete,
 * parameter save) starts a background task through AsyncManager that calls TemplateConfigService,
 * refreshes the shared TemplateCache and then tells the view the edit is finished. Tasks check
 * context.NeedStop before and after each step, so a newer request of the same kind stops the older
 * one, which then skips its remaining steps. The template tree is read on the caller's thread from
 * TemplateCache, so it shows an edit only after the refresh that task performs.
 */
using System;
using System.Collections.Generic;
using O.Common.Thread;

namespace O.Menu.Manage.ValuationImport
{
    public class TemplateConfigPresenter
    {
        #region ==Inital==
        /// <summary>
        /// 异步管理类
        /// </summary>
        AsyncManager _async;
        /// <summary>
        /// 界面对象
        /// </summary>
        ITemplateConfigView _view;
        /// <summary>
        /// Service
        /// </summary>
        TemplateConfigService _service;
        /// <summary>
        /// 初始化构造
        /// </summary>
        /// <param name="view">View界面</param>
        public TemplateConfigPresenter(ITemplateConfigView view)
        {
            _view = view;
            _async = new AsyncManager(_view.OnError);
            _service = new TemplateConfigService();
        }
        #endregion

        /// <summary>
        /// 增加节点
        /// </summary>
        public void AddTemplate(TemplateEntity newTemplate)
        {
            // A second add while one is running stops the first before starting; if the first has
            // already passed the service call, its template is still saved but it skips the
            // refresh or the callback.
            if (_async.IsRunning<TemplateEntity>(AddTemplateAsync))
                _async.StopInvoke<TemplateEntity>(AddTemplateAsync);

            _async.BeginInvoke(AddTemplateAsync, newTemplate);
        }

        /// <summary>
        /// 增加节点
        /// </summary>
        /// <param name="context"></param>
        private void AddTemplateAsync(AsyncContext context, TemplateEntity newTemplate)
        {
            try
            {
                if (context.NeedStop)
                {
                    return;
                }
                // Only the name is passed, so any TemplateId already on newTemplate plays no part
                // in adding.
                _service.AddTemplateService(newTemplate.TemplateName);
                if (context.NeedStop)
                {
                    return;
                }
                // The cache is refreshed before FinishTemplateEdit, so a view that rebuilds its
                // tree through GetTemplateTree sees the change.
                TemplateCache.Instance.Refresh();
                if (context.NeedStop)
                {
                    return;
                }
                _async.CallView(_view.FinishTemplateEdit);
            }
            catch (Exception ex)
            {
                // Exceptions reach the view as they are, without the OException codes used in
                // SetTemplatePresenter.
                _async.CallView(new Action<Exception>(_view.OnError), ex);
            }
        }

        /// <summary>
        /// 修改节点
        /// </summary>
        public void UpdateTemplate(TemplateEntity newTemplate)
        {
            if (_async.IsRunning<TemplateEntity>(UpdateTemplateAsync))
                _async.StopInvoke<TemplateEntity>(UpdateTemplateAsync);

            _async.BeginInvoke(UpdateTemplateAsync, newTemplate);
        }

        /// <summary>
        /// 修改节点
        /// </summary>
        /// <param name="context"></param>
        private void UpdateTemplateAsync(AsyncContext context, TemplateEntity newTemplate)
        {
            try
            {
                if (context.NeedStop)
                {
                    return;
                }
                // The same stop, save, refresh and notify sequence as AddTemplateAsync, with both
                // the id and the new name passed to the service.
                _service.UpdateTemplateService(newTemplate.TemplateId, newTemplate.TemplateName);
                if (context.NeedStop)
                {
                    return;
                }
                TemplateCache.Instance.Refresh();
                if (context.NeedStop)
                {
                    return;
                }
                _async.CallView(_view.FinishTemplateEdit);
            }
            catch (Exception ex)
            {
                _async.CallView(new Action<Exception>(_view.OnError), ex);
            }
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        public void DeleteTemplate(TemplateEntity newTemplate)
        {
            if (_async.IsRunning<TemplateEntity>(DeleteTemplateAsync))
                _async.StopInvoke<TemplateEntity>(DeleteTemplateAsync);

            _async.BeginInvoke(DeleteTemplateAsync, newTemplate);
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="context"></param>
        private void DeleteTemplateAsync(AsyncContext context, TemplateEntity newTemplate)
        {
            try
            {
                if (context.NeedStop)
                {
                    return;
                }
                // Only TemplateId is passed, so the name on the entity plays no part in deletion.
                _service.DeleteTemplateService(newTemplate.TemplateId);
                if (context.NeedStop)
                {
                    return;
                }
                TemplateCache.Instance.Refresh();
                if (context.NeedStop)
                {
                    return;
                }
                _async.CallView(_view.FinishTemplateEdit);
            }
            catch (Exception ex)
            {
                _async.CallView(new Action<Exception>(_view.OnError), ex);
            }
        }

        /// <summary>
        /// 更新参数
        /// </summary>
        public void UpdateTemplateParam(TemplateParamEntity paramList, int templateId)
        {
            // This task takes two arguments, so the two-type-argument overloads are needed to find
            // and stop it.
            if (_async.IsRunning<TemplateParamEntity, int>(UpdateTemplateParamAsync))
                _async.StopInvoke<TemplateParamEntity, int>(UpdateTemplateParamAsync);

            _async.BeginInvoke(UpdateTemplateParamAsync, paramList, templateId);
        }

        /// <summary>
        /// 更新参数
        /// </summary>
        /// <param name="context"></param>
        private void UpdateTemplateParamAsync(AsyncContext context, TemplateParamEntity paramList, int templateId)
        {
            try
            {
                if (context.NeedStop)
                {
                    return;
                }
                // Rows are split by ConfigId: any row with 0 or less triggers the add call and any
                // row above 0 triggers the update call. Both calls receive the whole paramList, so
                // a mix such as ConfigIds 0 and 12 runs both. An empty list runs neither but still
                // refreshes and notifies.
                if (paramList.SubjectParamEntity.Exists(x => x.ConfigId <= 0))
                {
                    _service.AddTemplateParamService(paramList, templateId);
                }
                if (paramList.SubjectParamEntity.Exists(x => x.ConfigId > 0))
                {
                    _service.UpdateTemplateParamService(paramList, templateId);
                }
                // There is no stop check between the add and update calls, so once the first has
                // started both run.
                if (context.NeedStop)
                {
                    return;
                }
                TemplateCache.Instance.Refresh();
                if (context.NeedStop)
                {
                    return;
                }
                // Parameter edits notify through FinishTemplateParamEdit, not FinishTemplateEdit.
                _async.CallView(_view.FinishTemplateParamEdit);
            }
            catch (Exception ex)
            {
                _async.CallView(new Action<Exception>(_view.OnError), ex);
            }
        }

        /// <summary>
        /// 获取树型列表
        /// </summary>
        /// <returns></returns>
        public List<TemplateEntity> GetTemplateTree()
        {
            try
            {
                List<TemplateEntity> templatelist = new List<TemplateEntity>();
                // Built from the cache with no service call; only the id and name of each template
                // are copied.
                List<ColumnTemplate> all = TemplateCache.Instance.GetAll();
                foreach (ColumnTemplate item in all)
                {
                    TemplateEntity node = new TemplateEntity();
                    node.TemplateId = item.TemplateID;
                    node.TemplateName = item.TemplateName;
                    templatelist.Add(node);
                }
                return templatelist;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as an OException carrying the original message and
                // exception.
                throw new O.Common.Public.OException(ex.Message, ex, true);
            }
        }

    }
}
