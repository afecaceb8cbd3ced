// 替代品：逻辑服务服务器（LSController 背后）。真正的服务器拿不到，这里在进程内保存各张表，
// 每次写入后存到宿主给定的数据文件，启动时读回；数据文件不存在时从 LSSeed.xml 的公司与产品开始。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace O.Common.LogicService
{
    /// <summary>
    /// 服务器上的表
    /// </summary>
    public class LSDatabase
    {
        public List<pub_onode> Nodes { get; set; } = new List<pub_onode>();

        public List<LSOUTPUT_系统类_公司节点查询> Companies { get; set; } = new List<LSOUTPUT_系统类_公司节点查询>();

        public List<yh_ofundinfo> Funds { get; set; } = new List<yh_ofundinfo>();

        public List<LSOUTPUT_财务管理_估值导入模版查询> Templates { get; set; } = new List<LSOUTPUT_财务管理_估值导入模版查询>();

        public List<jy_odataimport> SubjectParams { get; set; } = new List<jy_odataimport>();

        public List<jy_ofaimportfundtempparam> FundParams { get; set; } = new List<jy_ofaimportfundtempparam>();

        public List<jy_ofundmodel> FundModels { get; set; } = new List<jy_ofundmodel>();

        public List<jy_ofavaluation> Valuations { get; set; } = new List<jy_ofavaluation>();

        public List<jy_ofavaluationfund> ValuationFunds { get; set; } = new List<jy_ofavaluationfund>();
    }

    /// <summary>
    /// 逻辑服务控制器
    /// </summary>
    public class LSController
    {
        private const int CNS_ERROR_EXISTS = 610005;
        private const int CNS_ERROR_NO_FUND = 610006;
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(LSDatabase));

        private readonly string _dataFile;
        private readonly LSDatabase _db;

        public LSService<LSOUTPUT_系统类_获取客户节点> LS_系统类_获取客户节点 { get; private set; }
        public LSService<LSINPUT_系统类_公司节点查询, List<LSOUTPUT_系统类_公司节点查询>> LS_系统类_公司节点查询 { get; private set; }
        public LSService<LSINPUT_系统类_获取交易日, LSOUTPUT_系统类_获取交易日> LS_系统类_获取交易日 { get; private set; }
        public LSService<LSINPUT_产品_根据公司序号查找产品信息, LSOUTPUT_产品_根据公司序号查找产品信息> LS_产品_根据公司序号查找产品信息 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入产品模版关系新增, bool> LS_财务管理_估值导入产品模版关系新增 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入产品模版关系删除, bool> LS_财务管理_估值导入产品模版关系删除 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入产品模版关系修改, bool> LS_财务管理_估值导入产品模版关系修改 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入产品模版关系查询, List<LSOUTPUT_财务管理_估值导入产品模版关系查询>> LS_财务管理_估值导入产品模版关系查询 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入模版新增, LSOUTPUT_财务管理_估值导入模版新增> LS_财务管理_估值导入模版新增 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入模版查询, List<LSOUTPUT_财务管理_估值导入模版查询>> LS_财务管理_估值导入模版查询 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入模版更新, bool> LS_财务管理_估值导入模版更新 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入模版删除, bool> LS_财务管理_估值导入模版删除 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入模版参数新增, bool> LS_财务管理_估值导入模版参数新增 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入模版参数查询, LSOUTPUT_财务管理_估值导入模版参数查询> LS_财务管理_估值导入模版参数查询 { get; private set; }
        public LSService<LSINPUT_财务管理_估值导入模版参数更新, bool> LS_财务管理_估值导入模版参数更新 { get; private set; }
        public LSService<LSINPUT_财务管理_估值表导入, bool> LS_财务管理_估值表导入 { get; private set; }
        public LSService<LSINPUT_财务管理_估值表查询, LSOUTPUT_财务管理_估值表查询> LS_财务管理_估值表查询 { get; private set; }

        /// <summary>
        /// 打开服务器的数据文件
        /// </summary>
        public LSController(string dataFile)
        {
            this._dataFile = dataFile;
            bool exists = File.Exists(dataFile);
            using (Stream stream = exists ? File.OpenRead(dataFile) : typeof(LSController).Assembly.GetManifestResourceStream("LSSeed.xml"))
            {
                this._db = (LSDatabase)_serializer.Deserialize(stream);
            }
            if (!exists)
            {
                this.Save();
            }

            this.LS_系统类_获取客户节点 = new LSService<LSOUTPUT_系统类_获取客户节点>(
                () => this.Read(db => new LSOUTPUT_系统类_获取客户节点 { Rows = Copy(db.Nodes) }));
            this.LS_系统类_公司节点查询 = new LSService<LSINPUT_系统类_公司节点查询, List<LSOUTPUT_系统类_公司节点查询>>(
                input => this.Read(db => Copy(db.Companies.Where(x => x.NodeId == input.NodeId))));
            this.LS_系统类_获取交易日 = new LSService<LSINPUT_系统类_获取交易日, LSOUTPUT_系统类_获取交易日>(
                input => new LSOUTPUT_系统类_获取交易日 { TradeDate = ToInt(TradeDay(DateTime.Today, input.Offset)) });
            this.LS_产品_根据公司序号查找产品信息 = new LSService<LSINPUT_产品_根据公司序号查找产品信息, LSOUTPUT_产品_根据公司序号查找产品信息>(
                input => this.Read(db => new LSOUTPUT_产品_根据公司序号查找产品信息 { Rows = Copy(db.Funds.Where(x => x.CompanyId == input.CompanyId).Skip(input.StartRow).Take(input.PageSize)) }));

            this.LS_财务管理_估值导入产品模版关系新增 = new LSService<LSINPUT_财务管理_估值导入产品模版关系新增, bool>(
                input => this.Write(db => SaveFundModels(db, input)));
            this.LS_财务管理_估值导入产品模版关系修改 = new LSService<LSINPUT_财务管理_估值导入产品模版关系修改, bool>(
                input => this.Write(db => SaveFundModels(db, input)));
            this.LS_财务管理_估值导入产品模版关系删除 = new LSService<LSINPUT_财务管理_估值导入产品模版关系删除, bool>(
                input => this.Write(db => { db.FundModels.RemoveAll(x => input.Rows.Exists(y => x.FundId == y.FundId && x.ConfigId == y.ConfigId)); }));
            this.LS_财务管理_估值导入产品模版关系查询 = new LSService<LSINPUT_财务管理_估值导入产品模版关系查询, List<LSOUTPUT_财务管理_估值导入产品模版关系查询>>(
                input => this.Read(db => db.FundModels.Where(x => x.CompanyId == input.CompanyId).Select(x => new LSOUTPUT_财务管理_估值导入产品模版关系查询
                {
                    ConfigId = x.ConfigId,
                    FundId = x.FundId,
                    FundCode = db.Funds.Where(f => f.FundId == x.FundId).Select(f => f.FundCode).FirstOrDefault(),
                    FaimpSource = x.FaimpSource,
                    FileDateFormat = x.FileDateFormat,
                    FilePassword = x.FilePassword
                }).ToList()));

            this.LS_财务管理_估值导入模版新增 = new LSService<LSINPUT_财务管理_估值导入模版新增, LSOUTPUT_财务管理_估值导入模版新增>(
                input => this.Write(db => this.AddTemplate(db, input.ConfigName)));
            this.LS_财务管理_估值导入模版查询 = new LSService<LSINPUT_财务管理_估值导入模版查询, List<LSOUTPUT_财务管理_估值导入模版查询>>(
                input => this.Read(db => Copy(db.Templates)));
            this.LS_财务管理_估值导入模版更新 = new LSService<LSINPUT_财务管理_估值导入模版更新, bool>(
                input => this.Write(db =>
                {
                    CheckName(db, input.ConfigName, input.ConfigId);
                    db.Templates.Find(x => x.ConfigId == input.ConfigId).ConfigName = input.ConfigName;
                }));
            this.LS_财务管理_估值导入模版删除 = new LSService<LSINPUT_财务管理_估值导入模版删除, bool>(
                input => this.Write(db =>
                {
                    if (db.FundModels.Exists(x => x.ConfigId == input.ConfigId))
                    {
                        throw new ServiceCallerException(CNS_ERROR_EXISTS, "模版已绑定产品");
                    }
                    db.Templates.RemoveAll(x => x.ConfigId == input.ConfigId);
                    db.SubjectParams.RemoveAll(x => x.ConfigId == input.ConfigId);
                    db.FundParams.RemoveAll(x => x.ConfigId == input.ConfigId);
                }));
            this.LS_财务管理_估值导入模版参数新增 = new LSService<LSINPUT_财务管理_估值导入模版参数新增, bool>(
                input => this.Write(db => SaveParams(db, input)));
            this.LS_财务管理_估值导入模版参数更新 = new LSService<LSINPUT_财务管理_估值导入模版参数更新, bool>(
                input => this.Write(db => SaveParams(db, input)));
            this.LS_财务管理_估值导入模版参数查询 = new LSService<LSINPUT_财务管理_估值导入模版参数查询, LSOUTPUT_财务管理_估值导入模版参数查询>(
                input => this.Read(db => new LSOUTPUT_财务管理_估值导入模版参数查询
                {
                    Rows = Copy(db.SubjectParams.Where(x => input.ConfigId == 0 || x.ConfigId == input.ConfigId)),
                    Fafundtempparams = Copy(db.FundParams.Where(x => input.ConfigId == 0 || x.ConfigId == input.ConfigId))
                }));

            this.LS_财务管理_估值表导入 = new LSService<LSINPUT_财务管理_估值表导入, bool>(
                input => this.Write(db => ImportValuation(db, input)));
            this.LS_财务管理_估值表查询 = new LSService<LSINPUT_财务管理_估值表查询, LSOUTPUT_财务管理_估值表查询>(
                input => this.Read(db => QueryValuation(db, input)));
        }

        #region 表操作

        private LSOUTPUT_财务管理_估值导入模版新增 AddTemplate(LSDatabase db, string name)
        {
            CheckName(db, name, 0);
            int id = db.Templates.Count == 0 ? 1 : db.Templates.Max(x => x.ConfigId) + 1;
            db.Templates.Add(new LSOUTPUT_财务管理_估值导入模版查询 { ConfigId = id, ConfigName = name });
            return new LSOUTPUT_财务管理_估值导入模版新增 { ConfigId = id };
        }

        private static void CheckName(LSDatabase db, string name, int configId)
        {
            if (db.Templates.Exists(x => x.ConfigName == name && x.ConfigId != configId))
            {
                throw new ServiceCallerException(CNS_ERROR_EXISTS, "模版名称已存在");
            }
        }

        private static void SaveFundModels(LSDatabase db, LSINPUT_财务管理_估值导入产品模版关系新增 input)
        {
            Upsert(db.FundModels, input.Rows, (x, y) => x.FundId == y.FundId && x.ConfigId == y.ConfigId);
        }

        private static void SaveParams(LSDatabase db, LSINPUT_财务管理_估值导入模版参数新增 input)
        {
            Upsert(db.SubjectParams, input.Rows, (x, y) => x.ConfigId == y.ConfigId && x.FieldId == y.FieldId);
            Upsert(db.FundParams, input.Fafundtempparams, (x, y) => x.ConfigId == y.ConfigId && x.FieldId == y.FieldId);
        }

        private static void ImportValuation(LSDatabase db, LSINPUT_财务管理_估值表导入 input)
        {
            int today = ToInt(DateTime.Today);
            foreach (var file in input.Rows.GroupBy(x => new { x.FundCode, x.LiquidateDate }))
            {
                yh_ofundinfo fund = db.Funds.Find(x => x.FundCode == file.Key.FundCode);
                if (fund == null)
                {
                    throw new ServiceCallerException(CNS_ERROR_NO_FUND, "找不到产品代码" + file.Key.FundCode);
                }
                db.Valuations.RemoveAll(x => x.FundCode == file.Key.FundCode && x.LiquidateDate == file.Key.LiquidateDate);
                db.ValuationFunds.RemoveAll(x => x.FundCode == file.Key.FundCode && x.LiquidateDate == file.Key.LiquidateDate);
                foreach (jy_ofavaluation row in file)
                {
                    jy_ofavaluation copy = row.Copy<jy_ofavaluation>();
                    copy.FundId = fund.FundId;
                    copy.ImportDate = today;
                    db.Valuations.Add(copy);
                }
            }
            db.ValuationFunds.AddRange(Copy(input.FundValues));
        }

        private static LSOUTPUT_财务管理_估值表查询 QueryValuation(LSDatabase db, LSINPUT_财务管理_估值表查询 input)
        {
            List<jy_ofavaluation> found = db.Valuations
                .Where(x => (input.LiquidateDate == 0 || x.LiquidateDate == input.LiquidateDate) && (input.FundId == 0 || x.FundId == input.FundId))
                .OrderByDescending(x => x.LiquidateDate).ThenBy(x => x.FundId).ToList();
            List<jy_ofavaluation> page = Copy(found.Skip(input.StartRow).Take(input.PageSize));
            page.ForEach(x => x.FundName = db.Funds.Where(f => f.FundId == x.FundId).Select(f => f.FundName).FirstOrDefault());
            return new LSOUTPUT_财务管理_估值表查询 { Rows = page, TotalCount = found.Count };
        }

        /// <summary>
        /// 今天之前（offset 小于 0）或之后的第 |offset| 个工作日
        /// </summary>
        private static DateTime TradeDay(DateTime day, int offset)
        {
            int step = Math.Sign(offset);
            for (int left = Math.Abs(offset); left > 0;)
            {
                day = day.AddDays(step);
                if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday)
                {
                    left--;
                }
            }
            return day;
        }

        private static int ToInt(DateTime day)
        {
            return day.Year * 10000 + day.Month * 100 + day.Day;
        }

        private static void Upsert<T>(List<T> table, List<T> rows, Func<T, T, bool> sameKey) where T : LSRow
        {
            foreach (T row in rows)
            {
                table.RemoveAll(x => sameKey(x, row));
                table.Add(row.Copy<T>());
            }
        }

        private static List<T> Copy<T>(IEnumerable<T> rows) where T : LSRow
        {
            return rows.Select(x => x.Copy<T>()).ToList();
        }

        private T Read<T>(Func<LSDatabase, T> query)
        {
            lock (this._db)
            {
                return query(this._db);
            }
        }

        private bool Write(Action<LSDatabase> change)
        {
            return this.Write(db =>
            {
                change(db);
                return true;
            });
        }

        private T Write<T>(Func<LSDatabase, T> change)
        {
            lock (this._db)
            {
                T result = change(this._db);
                this.Save();
                return result;
            }
        }

        private void Save()
        {
            using (FileStream stream = File.Create(this._dataFile))
            {
                _serializer.Serialize(stream, this._db);
            }
        }

        #endregion
    }
}
