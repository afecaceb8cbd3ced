// 替代品：逻辑服务（O.Common.LogicService）的输入、输出与数据行类型，成员取自本模块的调用。
using System;
using System.Collections.Generic;

namespace O.Common.LogicService
{
    /// <summary>
    /// 服务端返回的错误
    /// </summary>
    public class ServiceCallerException : Exception
    {
        public int ErrorNo { get; private set; }

        public string ErrorInfo { get; private set; }

        public ServiceCallerException(int errorNo, string errorInfo)
            : base(errorInfo)
        {
            this.ErrorNo = errorNo;
            this.ErrorInfo = errorInfo;
        }
    }

    /// <summary>
    /// 一个逻辑服务
    /// </summary>
    public class LSService<TInput, TOutput>
    {
        private readonly Func<TInput, TOutput> _call;

        internal LSService(Func<TInput, TOutput> call)
        {
            this._call = call;
        }

        public TOutput Call(TInput input, int companyId)
        {
            return this._call(input);
        }
    }

    /// <summary>
    /// 无输入的逻辑服务
    /// </summary>
    public class LSService<TOutput>
    {
        private readonly Func<TOutput> _call;

        internal LSService(Func<TOutput> call)
        {
            this._call = call;
        }

        public TOutput Call(int companyId)
        {
            return this._call();
        }
    }

    /// <summary>
    /// 数据行：服务端只交出副本
    /// </summary>
    public abstract class LSRow
    {
        internal T Copy<T>() where T : LSRow
        {
            return (T)this.MemberwiseClone();
        }
    }

    #region 数据行

    public class pub_onode : LSRow
    {
        public int NodeId { get; set; }
    }

    public class yh_ofundinfo : LSRow
    {
        public int FundId { get; set; }

        public string FundCode { get; set; }

        public string FundName { get; set; }

        public int CompanyId { get; set; }

        public string PermitMarkets { get; set; } = "";
    }

    public class jy_ofundmodel : LSRow
    {
        public int CompanyId { get; set; }

        public int FundId { get; set; }

        public int ConfigId { get; set; }

        public string FaimpSource { get; set; } = "";

        public string FileDateFormat { get; set; } = "";

        public string FilePassword { get; set; } = "";
    }

    public class jy_odataimport : LSRow
    {
        public int ConfigId { get; set; }

        public int FieldId { get; set; }

        public int OrderId { get; set; }

        public string Remark { get; set; } = "";

        public int StartRow { get; set; }
    }

    public class jy_ofaimportfundtempparam : LSRow
    {
        public int ConfigId { get; set; }

        public int FieldId { get; set; }

        public int OrderId { get; set; }

        public string Remark { get; set; } = "";

        public string FieldName { get; set; } = "";
    }

    /// <summary>
    /// 估值表的一行
    /// </summary>
    public class jy_ofavaluation : LSRow
    {
        public int ImportDate { get; set; }

        public int LiquidateDate { get; set; }

        public int FundId { get; set; }

        public string FundCode { get; set; }

        public string FundName { get; set; }

        public string FaSubjectNo { get; set; }

        public string FaSubjectName { get; set; }

        public char MarketNoSrc { get; set; }

        public string ReportCode { get; set; }

        public char InvestType { get; set; }

        public char TurnoverType { get; set; }

        public string CurrencyNo { get; set; }

        public double ExchangePrice { get; set; }

        public double StockAmount { get; set; }

        public double FaCost { get; set; }

        public double FaCostSelf { get; set; }

        public double FaPrice { get; set; }

        public double FaPriceSelf { get; set; }

        public double FaAsset { get; set; }

        public double FaAssetSelf { get; set; }

        public double FaAssetAdd { get; set; }
    }

    /// <summary>
    /// 估值表的产品数值（产品份额、产品净值……）
    /// </summary>
    public class jy_ofavaluationfund : LSRow
    {
        public string FundCode { get; set; }

        public int LiquidateDate { get; set; }

        public char FaType { get; set; }

        public double FaValue { get; set; }
    }

    #endregion

    #region 系统类

    public class LSOUTPUT_系统类_获取客户节点
    {
        public List<pub_onode> Rows { get; set; } = new List<pub_onode>();
    }

    public class LSINPUT_系统类_公司节点查询
    {
        public int NodeId { get; set; }
    }

    public class LSOUTPUT_系统类_公司节点查询 : LSRow
    {
        public int CompanyId { get; set; }

        public string CompanyName { get; set; }

        public int NodeId { get; set; }
    }

    public class LSINPUT_系统类_获取交易日
    {
        /// <summary>
        /// 相对今天的交易日数：-1 为上一交易日
        /// </summary>
        public int Offset { get; set; }
    }

    public class LSOUTPUT_系统类_获取交易日
    {
        public int TradeDate { get; set; }
    }

    #endregion

    #region 产品

    public class LSINPUT_产品_根据公司序号查找产品信息
    {
        public int CompanyId { get; set; }

        public int PageSize { get; set; }

        public int StartRow { get; set; }
    }

    public class LSOUTPUT_产品_根据公司序号查找产品信息
    {
        public List<yh_ofundinfo> Rows { get; set; } = new List<yh_ofundinfo>();
    }

    #endregion

    #region 财务管理

    public class LSINPUT_财务管理_估值导入产品模版关系新增
    {
        public List<jy_ofundmodel> Rows { get; set; } = new List<jy_ofundmodel>();
    }

    public class LSINPUT_财务管理_估值导入产品模版关系删除 : LSINPUT_财务管理_估值导入产品模版关系新增
    {
    }

    public class LSINPUT_财务管理_估值导入产品模版关系修改 : LSINPUT_财务管理_估值导入产品模版关系新增
    {
    }

    public class LSINPUT_财务管理_估值导入产品模版关系查询
    {
        public int CompanyId { get; set; }
    }

    public class LSOUTPUT_财务管理_估值导入产品模版关系查询
    {
        public int ConfigId { get; set; }

        public int FundId { get; set; }

        public string FundCode { get; set; }

        public string FaimpSource { get; set; }

        public string FileDateFormat { get; set; }

        public string FilePassword { get; set; }
    }

    public class LSINPUT_财务管理_估值导入模版新增
    {
        public string ConfigName { get; set; }
    }

    public class LSOUTPUT_财务管理_估值导入模版新增
    {
        public int ConfigId { get; set; }
    }

    public class LSINPUT_财务管理_估值导入模版查询
    {
        public string ConfigName { get; set; }
    }

    public class LSOUTPUT_财务管理_估值导入模版查询 : LSRow
    {
        public int ConfigId { get; set; }

        public string ConfigName { get; set; }
    }

    public class LSINPUT_财务管理_估值导入模版更新
    {
        public int ConfigId { get; set; }

        public string ConfigName { get; set; }
    }

    public class LSINPUT_财务管理_估值导入模版删除
    {
        public int ConfigId { get; set; }
    }

    public class LSINPUT_财务管理_估值导入模版参数新增
    {
        public List<jy_odataimport> Rows { get; set; } = new List<jy_odataimport>();

        public List<jy_ofaimportfundtempparam> Fafundtempparams { get; set; } = new List<jy_ofaimportfundtempparam>();
    }

    public class LSINPUT_财务管理_估值导入模版参数更新 : LSINPUT_财务管理_估值导入模版参数新增
    {
    }

    public class LSOUTPUT_财务管理_估值导入模版参数查询 : LSINPUT_财务管理_估值导入模版参数新增
    {
    }

    public class LSINPUT_财务管理_估值导入模版参数查询
    {
        /// <summary>
        /// 模版编号，0 为全部
        /// </summary>
        public int ConfigId { get; set; }
    }

    public class LSINPUT_财务管理_估值表导入
    {
        public List<jy_ofavaluation> Rows { get; set; } = new List<jy_ofavaluation>();

        public List<jy_ofavaluationfund> FundValues { get; set; } = new List<jy_ofavaluationfund>();
    }

    public class LSINPUT_财务管理_估值表查询
    {
        /// <summary>
        /// 估值日期，0 为全部
        /// </summary>
        public int LiquidateDate { get; set; }

        /// <summary>
        /// 产品编号，0 为全部
        /// </summary>
        public int FundId { get; set; }

        public int StartRow { get; set; }

        public int PageSize { get; set; }
    }

    public class LSOUTPUT_财务管理_估值表查询
    {
        public List<jy_ofavaluation> Rows { get; set; } = new List<jy_ofavaluation>();

        public int TotalCount { get; set; }
    }

    #endregion
}
