/*
 * Presenter for the screen that links valuation-table templates to a company's funds. It offers
 * the company list only to operators of type '2'. It loads a company's template-fund relations on
 * a background task and passes them to the view. It adds or deletes single relations on the
 * caller's thread through SetTemplateService. Failures on each path reach the view's OnError
 * wrapped in an OException with a fixed code.
 */
using System;
using System.Collections.Generic;

using O.Common.LogicService;
using O.Common.GlobalContext;
using O.Common.Thread;
using O.Common.Public;

namespace O.Menu.Manage.ValuationImport
{
    public class SetTemplatePresenter
    {
        #region ==Inital==
        /// <summary>
        /// 异步管理类
        /// </summary>
        AsyncManager _async;
        /// <summary>
        /// 界面对象
        /// </summary>
        ISetTemplateView _view;
        /// <summary>
        /// Service
        /// </summary>
        SetTemplateService _service;
        /// <summary>
        /// 初始化构造
        /// </summary>
        /// <param name="view">View界面</param>
        public SetTemplatePresenter(ISetTemplateView view)
        {
            _view = view;
            _async = new AsyncManager(_view.OnError);
            _service = new SetTemplateService();
        }
        #endregion


        /// <summary>
        /// 获取公司
        /// </summary>
        public List<CompanyInfoViewModel> GetAllCompany()
        {
            // Any operator whose OperatorType is not '2' gets null rather than an empty list, so
            // callers must check for null.
            if (GContext.Get<IAppSession>().OperatorInfo.OperatorType != '2')
            {
                return null;
            }

            List<CompanyInfoViewModel> list = new List<CompanyInfoViewModel>();
            // Companies come from the shared CompanyCache rather than a service call, so the list
            // is only as current as that cache.
            List<CompanyInfo> userlist = CompanyCache.Instance.GetAll();

            foreach (CompanyInfo item in userlist)
            {
                CompanyInfoViewModel model = new CompanyInfoViewModel()
                {
                    CompanyId = item.CompanyId,
                    CompanyName = item.CompanyName
                };
                list.Add(model);
            }
            return list;
        }


        /// <summary>
        /// 获取单个公司的估值表配置
        /// </summary>
        public void GetSingleRelation(int companyId)
        {
            // A load still running for an earlier company is stopped first, and the running task
            // sees this through context.NeedStop, so an older result is not meant to overwrite a
            // newer one.
            if (_async.IsRunning<int>(SelectTemplateFundAsync))
                _async.StopInvoke<int>(SelectTemplateFundAsync);

            _async.BeginInvoke(SelectTemplateFundAsync, companyId);
        }

        /// <summary>
        /// 查询估值表合配置的数据
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public void SelectTemplateFundAsync(AsyncContext context, int companyId)
        {
            try
            {
                // A companyId of 0 or less returns with no callback, so the view keeps whatever
                // relations it showed before.
                if (companyId <= 0)
                    return;

                if (context.NeedStop)
                {
                    return;
                }

                List<TemplateFundRelation> datalist = _service.SelectTemplateFundService(companyId);

                // Checked again after the query, which may take time, so a stop requested
                // meanwhile drops the result instead of showing data for a company no longer
                // selected.
                if (context.NeedStop)
                {
                    return;
                }

                _async.CallView(new Action<List<TemplateFundRelation>>(_view.CallBackGetRelation), datalist);

            }
            catch (Exception ex)
            {
                _async.CallView(new Action<OException>(_view.OnError), new OException("146602", ex.Message, true));
            }
        }

        /// <summary>
        /// 增加关系
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="args"></param>
        public void AddSingleRelation(int companyId, TemplateFundRelation args)
        {
            try
            {
                // Unlike the load, this runs on the caller's thread, and the view hears only of
                // failure, never of success.
                _service.AddTemplateFundService(companyId, args);
            }
            catch (Exception ex)
            {
                _async.CallView(new Action<Exception>(_view.OnError), new OException("1467", ex, false));
            }
        }

        /// <summary>
        /// 删除关系
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="args"></param>
        public void DeleteSingleRelation(int companyId, TemplateFundRelation args)
        {
            try
            {
                // The relation goes through ConvertToFundmodel before deletion, while
                // AddSingleRelation passes it to the service as it is.
                _service.DeleteTemplateFundService(companyId, _service.ConvertToFundmodel(args));
            }
            catch (Exception ex)
            {
                _async.CallView(new Action<Exception>(_view.OnError), new OException("1479", ex, false));
            }
        }
    }
}
