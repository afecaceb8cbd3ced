/*
 * Wraps the logic-service controller from the global context in three list queries: node ids, the
 * companies under one node, and the fund products of one company. Each query builds its input,
 * calls the controller with -1 as the last argument, and turns the returned rows into the module's
 * own types, so callers never handle the raw row types.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Common.Public;
using O.EquityCommon;

namespace O.Menu.Manage.ValuationImport
{
    public class CommonService
    {
        #region ==Inital==
        /// <summary>
        /// 逻辑控制器
        /// </summary>
        LSController _controller;

        /// <summary>
        /// 初始化构造
        /// </summary>
        public CommonService()
        {
            // The controller is fetched once here and reused by the first two queries;
            // GetFundAssetList fetches it from the context again instead.
            _controller = GContext.Get<LSController>();
        }
        #endregion

        /// <summary>
        /// 获取树型列表
        /// </summary>
        /// <returns></returns>
        public List<int> GetNodeList()
        {
            List<pub_onode> allList = this._controller.LS_系统类_获取客户节点.Call(-1).Rows;
            // Only the NodeId of each row is kept; the rest of the node row is dropped.
            return allList.Select(x => x.NodeId).ToList();
        }

        /// <summary>
        /// 获取子节点公司
        /// </summary>
        /// <param name="nodeId"></param>
        public List<CompanyInfo> GetCompanyList(int nodeId)
        {
            LSINPUT_系统类_公司节点查询 input = new LSINPUT_系统类_公司节点查询 { NodeId = nodeId };
            List<LSOUTPUT_系统类_公司节点查询> list = _controller.LS_系统类_公司节点查询.Call(input,-1);
            return list.Select(x => new CompanyInfo(x)).ToList();
        }

        /// <summary>
        /// 获取基金产品
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public List<FundAsset> GetFundAssetList(int companyId)
        {
            // Only one page is requested (StartRow 0, PageSize 2000), and nothing here asks for
            // further pages.
            LSINPUT_产品_根据公司序号查找产品信息 input = new LSINPUT_产品_根据公司序号查找产品信息()
            {
                CompanyId=companyId,
                PageSize=2000,
                StartRow=0
            };

            List<yh_ofundinfo> dt = GContext.Get<LSController>().LS_产品_根据公司序号查找产品信息.Call(input, -1).Rows;

            List<FundAsset> list = dt.Select(x => new FundAsset(x)).ToList();

            return list;
        }

    }
}
