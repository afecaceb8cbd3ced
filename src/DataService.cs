/*
 * Wraps three logic-service calls reached through GContext.Get<LSController>(): importing one
 * file's valuation rows and fund values, reading one page of stored valuation rows, and fetching a
 * trade date by offset from today. Import copies each ImportEntity into the service's row type,
 * and the query maps result rows back to QueryDetailEntity for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using O.Common.GlobalContext;
using O.Common.LogicService;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 估值表数据服务
    /// </summary>
    public class DataService
    {
        /// <summary>
        /// 导入一个文件的估值数据与产品数值
        /// </summary>
        /// <param name="data">估值数据、产品数值</param>
        public void ImportGzData(Tuple<List<ImportEntity>, List<ImportFundEntity>> data)
        {
            LSINPUT_财务管理_估值表导入 input = new LSINPUT_财务管理_估值表导入();
            // Builds one jy_ofavaluation per ImportEntity, copied property by property, so a field
            // added to ImportEntity is not sent unless it is also listed here.
            input.Rows.AddRange(data.Item1.Select(x => new jy_ofavaluation
            {
                FundCode = x.FundCode,
                LiquidateDate = x.LiquidateDate,
                FaSubjectNo = x.FaSubjectNo,
                FaSubjectName = x.FaSubjectName,
                MarketNoSrc = x.MarketNoSrc,
                ReportCode = x.ReportCode,
                InvestType = x.InvestType,
                TurnoverType = x.TurnoverType,
                CurrencyNo = x.CurrencyNo,
                ExchangePrice = x.ExchangePrice,
                StockAmount = x.StockAmount,
                FaCost = x.FaCost,
                FaCostSelf = x.FaCostSelf,
                FaPrice = x.FaPrice,
                FaPriceSelf = x.FaPriceSelf,
                FaAsset = x.FaAsset,
                FaAssetSelf = x.FaAssetSelf,
                FaAssetAdd = x.FaAssetAdd
            }));
            // Item2 may be null. When it is not, Item1 needs at least one row, because every fund
            // value takes FundCode and LiquidateDate from Item1[0]; an empty Item1 would throw
            // ArgumentOutOfRangeException.
            if (data.Item2 != null)
            {
                input.FundValues.AddRange(data.Item2.Select(x => new jy_ofavaluationfund
                {
                    FundCode = data.Item1[0].FundCode,
                    LiquidateDate = data.Item1[0].LiquidateDate,
                    FaType = x.FaType,
                    FaValue = x.FaValue
                }));
            }
            GContext.Get<LSController>().LS_财务管理_估值表导入.Call(input, -1);
        }

        /// <summary>
        /// 查询一页估值数据
        /// </summary>
        /// <param name="total">总条数</param>
        /// <param name="start">起始条</param>
        /// <param name="count">每页条数</param>
        /// <param name="date">估值日期，0 为全部</param>
        /// <param name="fundId">产品编号，"" 为全部</param>
        public List<QueryDetailEntity> QueryGzData(out int total, int start, int count, int date, string fundId)
        {
            LSINPUT_财务管理_估值表查询 input = new LSINPUT_财务管理_估值表查询
            {
                LiquidateDate = date,
                FundId = string.IsNullOrEmpty(fundId) ? 0 : int.Parse(fundId),
                StartRow = start,
                PageSize = count
            };
            LSOUTPUT_财务管理_估值表查询 output = GContext.Get<LSController>().LS_财务管理_估值表查询.Call(input, -1);
            // total comes from the service's TotalCount, not from the length of this page.
            total = output.TotalCount;
            // SubjectValue and ValuationAsset are both filled from FaAsset, and a MarketNoSrc of
            // '\0' shows as an empty string rather than a NUL character.
            return output.Rows.Select(x => new QueryDetailEntity
            {
                ImportDate = x.ImportDate,
                BusinessDate = x.LiquidateDate,
                FundId = x.FundId,
                FundName = x.FundName,
                SubjectNo = x.FaSubjectNo,
                SubjectName = x.FaSubjectName,
                SubjectValue = x.FaAsset,
                MarketName = x.MarketNoSrc == '\0' ? "" : x.MarketNoSrc.ToString(),
                ReportCode = x.ReportCode,
                StockAmount = x.StockAmount,
                ValuationCost = x.FaCost,
                ValuationPrice = x.FaPrice,
                ValuationAsset = x.FaAsset,
                ValuationAssetAdd = x.FaAssetAdd
            }).ToList();
        }

        /// <summary>
        /// 今天之前（offset 小于 0）或之后的交易日
        /// </summary>
        public int GetNextTradeDate(int offset)
        {
            LSINPUT_系统类_获取交易日 input = new LSINPUT_系统类_获取交易日 { Offset = offset };
            return GContext.Get<LSController>().LS_系统类_获取交易日.Call(input, -1).TradeDate;
        }
    }
}
