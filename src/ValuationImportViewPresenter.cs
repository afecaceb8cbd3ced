/*
 * Imports fund valuation files on a background thread and pages stored valuation rows for the
 * view. ImportData hands the file list to ImportTheData, which routes each file by name: .dbf
 * files are read through DBFReadService and matched against fixed column names. Other files first
 * go through getTemplateInfo, which loads the fund's template into instance fields (field order,
 * fund-value rows, market and report-code rules, start row). dealExcel then reads the first sheet
 * with NPOI, and GetDataFromGzExcel turns it into ImportEntity rows plus fund-level
 * ImportFundEntity values. Each parsed tuple goes to DataService.ImportGzData, the file is moved,
 * and one result per file is shown when the loop ends. Because template settings and the blank-row
 * map live in fields, two of them static, files must be handled one at a time, with
 * getTemplateInfo before dealExcel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using NPOI.SS.UserModel;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Common.Public;
using O.Common.Thread;
using Application = Microsoft.Office.Interop.Excel.Application;
using DataTable = System.Data.DataTable;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// All long work runs through _async on a worker thread, and view updates go through
    /// _async.CallView.
    /// </summary>
    public class ValuationImportViewPresenter : IValuationImportViewPresenter
    {
        /// <summary>
        /// Suffix put before the extension of a file handed to Excel for resaving, e.g.
        /// "D:\in\f.xls" becomes "D:\in\f_NPOI.xls". ImportTheData skips files whose name ends with
        /// it.
        /// </summary>
        private const string CNS_NPOI = "_NPOI";
        /// <summary>
        /// The current page of query results. QueryTheData locks on this list instance while
        /// clearing and refilling it.
        /// </summary>
        private List<QueryDetailEntity> _localData = new List<QueryDetailEntity>();

        /// <summary>
        /// Runs background calls and marshals results to the view; errors raised on its threads are
        /// passed to _view.OnError.
        /// </summary>
        private readonly AsyncManager _async;
        private readonly DataService _service;
        private readonly IValuationImportView _view;
        /// <summary>
        /// Template start row of the file being parsed, set in getTemplateInfo and used by
        /// GetDataFromGzExcel to turn table indexes back into sheet row numbers.
        /// </summary>
        private int _dataStartRow;
        private readonly TemplateConfigService _templateConfigService;
        private readonly SetTemplateService _setTemplateService;

        public ValuationImportViewPresenter(IValuationImportView view)
        {
            _view = view;
            _async = new AsyncManager(_view.OnError);
            _service = new DataService();
            _setTemplateService = new SetTemplateService();
            _templateConfigService = new TemplateConfigService();
        }

        public List<QueryDetailEntity> LocalData
        {
            get { return _localData; }
            set { _localData = value; }
        }
       /// <summary>
        /// 导入直接开线程跑，不用先确认
        /// </summary>
        /// <param name="list"></param>
        public void ImportData(List<FileNameInfo> list)
        {
            // ImportTheData is called with an AsyncContext followed by this list; no confirmation
            // step comes first.
            _async.BeginInvoke<List<FileNameInfo>>(ImportTheData, list);
        }

        //得到模板数据
        private void getTemplateInfo(FileNameInfo singleFile, List<ImportConfirmResultEntity> confirmList)
        {
            // Looks up the fund's template. If several relations carry this fund code, the last
            // one wins, and only the first id in its TemplateIdList is used.
            string fundcode = singleFile.FundCode;
            int companyId = GContext.Get<IAppSession>().CompanyId;
            List<TemplateFundRelation> tem = _setTemplateService.SelectTemplateFundService(companyId);
            int temid = 0;
            foreach (TemplateFundRelation relation in tem)
            {
                if (relation.FundCode == fundcode)
                {
                    temid = relation.TemplateIdList[0];

                }
            }
            // A template id of 0 means no relation matched, so the file gets an error entry and is
            // not opened.
            if (temid == 0)
            {
                confirmList.Add(new ImportConfirmResultEntity { FilePath = singleFile.FilePath, ErrorNo = -1, ErrorInfo = "没有配置基金模板" });
                return;
            }
            TemplateParamEntity templateParam = _templateConfigService.SelectTemplateParamService(temid);

            // Stored in fields so getMarketNo and getReportCode can use them while rows are
            // parsed; they are rebuilt for every file.
            _marketDic = GetMarketDic(templateParam.SubjectParamEntity);
            _positionFormats = GetpositionFormats(templateParam.SubjectParamEntity);


            // The start row comes from the first subject parameter. An empty list gives 0 and is
            // reported as a template with no detail rows.
            int dataStartRow = templateParam.SubjectParamEntity.Count > 0 ? templateParam.SubjectParamEntity[0].StartRow : 0;
            _dataStartRow = dataStartRow;
            if (dataStartRow == 0)
            {
                confirmList.Add(new ImportConfirmResultEntity { FilePath = singleFile.FilePath, ErrorNo = -1, ErrorInfo = "没有配置模板明细" });
                return;
            }

            // maxOrderId becomes the number of sheet columns read. For example, subject orders 1
            // to 9 plus a fund parameter with order 12 give 12 columns, so column 12 can still be
            // read.
            int maxOrderId = 0;
            Dictionary<int, int> fieldOrderDic = new Dictionary<int, int>();
            foreach (TemplateSubjectParamEntity subjectParam in templateParam.SubjectParamEntity)
            {
                // Dictionary.Add throws on a repeated FieldId; ImportTheData catches it and marks
                // this file as failed.
                fieldOrderDic.Add(subjectParam.FieldId, subjectParam.OrderId);
                if (subjectParam.OrderId > maxOrderId)
                    maxOrderId = subjectParam.OrderId;
            }

            List<FaFund> fundFieldOrderList = new List<FaFund>();
            foreach (TemplateFundParamEntity fundParam in templateParam.FundParamEntity)
            {
                // Each fund parameter names a subject (FaName) whose row carries a fund-level
                // value in column OrderId.
                fundFieldOrderList.Add(new FaFund { OrderId = fundParam.OrderId, FieldId = fundParam.FieldId, FaName = fundParam.FaName });
                if (fundParam.OrderId > maxOrderId)
                    maxOrderId = fundParam.OrderId;
            }

            // GetDataFromGzExcel reads these two fields rather than taking them as arguments.
            _fieldOrderDic = fieldOrderDic;
            _fundFieldOrderList = fundFieldOrderList;
            dealExcel(singleFile, dataStartRow, maxOrderId, confirmList);
        }
        /// <summary>
        /// 处理ex
        /// </summary>
        /// <param name="singleFile"></param>
        /// <param name="dataStartRow"></param>
        /// <param name="maxOrderId"></param>
        /// <param name="confirmList"></param>
        private void dealExcel(FileNameInfo singleFile, int dataStartRow, int maxOrderId, List<ImportConfirmResultEntity> confirmList)
        {
            try
            {
                string path = singleFile.FilePath;
                DataSet dataSet;
                // The file is opened read-only, and the using block closes it before the table is
                // parsed.
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // dataStartRow is the 1-based first sheet row to read and maxOrderId the
                    // number of columns to keep.
                    dataSet = ImportDataSetFromExcel(stream, dataStartRow, maxOrderId);
                }
                DataTable dataTable = dataSet.Tables[0];
                List<string> head = new List<string>();
                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    head.Add(dataTable.Columns[i].ToString());
                }
                // Columns are added without names, so DataTable names them "Column1", "Column2"
                // and so on; headDic maps e.g. "Column3" to 2. GetDataFromGzExcel pulls the number
                // back out of the name to match template order ids.
                Dictionary<string, int> headDic = head.ToDictionary(name => name, name => head.IndexOf(name));
                if (dataTable != null)
                {
                    Tuple<List<ImportEntity>,List<ImportFundEntity>> data = GetDataFromGzExcel(dataTable, headDic, singleFile);
                    // Blank-row state is static, so it is reset once the parse is done; otherwise
                    // the next file would reuse these row offsets.
                    _spaceRowCount = 0;
                    _spaceRowAndCount = new Dictionary<int, int>();
                    // The file is moved only after ImportGzData returns, so a failed save leaves
                    // it in place for another try.
                    _service.ImportGzData(data);
                    Utility.FileMove(path);
                    //成功          
                    confirmList.Add(new ImportConfirmResultEntity { FilePath = singleFile.FilePath, ErrorNo = 0 });
                }
            }
            catch (InvalidOperationException ex)
            {
                // NPOI rejects some workbooks with this message. The file is then resaved through
                // Excel under its own path, and dealExcel runs again on the new copy with the same
                // template values. Any other InvalidOperationException goes up to ImportTheData.
                if (ex.Message == "Excel file format cannot be determined, you must speccify an encoding")
                {
                    CopySpecialExcel(singleFile.FilePath);
                    dealExcel(singleFile, dataStartRow, maxOrderId, confirmList);
                }
                else
                {
                    throw;
                }
            }

        }

        /// <summary>
        /// Cuts the name at its last dot, then tests the rest for the suffix, e.g. "a_NPOI.xls"
        /// gives true and "a.xls" false. A name with no dot makes Remove throw, and ImportTheData
        /// reports that as a failed file.
        /// </summary>
        private static bool IsEndWithNPOI(string fileName)
        {
            string filename = fileName.Remove(fileName.LastIndexOf('.'));
            if (filename.EndsWith(CNS_NPOI))
                return true;
            return false;
        }

        /// <summary>
        /// 拷贝Excel源文件
        /// </summary>
        /// <param name="excelFilePath"></param>
        private static void CopySpecialExcel(string excelFilePath)
        {
            string oldPath = excelFilePath;
            // The source is renamed first, so Excel opens the "_NPOI" copy while the original path
            // stays free for SaveAs.
            excelFilePath = excelFilePath.Insert(excelFilePath.LastIndexOf('.'), CNS_NPOI);
            File.Move(oldPath, excelFilePath);
            // Starts a separate Excel instance over COM; every object taken from it is closed and
            // released in finally.
            Application appl = new ApplicationClass();
            Workbooks books = appl.Workbooks;
            Workbook wk = null;

            try
            {
                appl.DisplayAlerts = false;                                                            // 不显示 要求确定等 类型对话框  

                //打开工作簿  
                wk = books.Open(excelFilePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                // Clears the original path, so SaveAs writes a new file there instead of raising
                // an overwrite prompt.
                if (File.Exists(oldPath)) File.Delete(oldPath);
                //另存文件，注意将原文件覆盖。  
                wk.SaveAs(oldPath, XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception e)
            {
                // Any COM or file error is wrapped in OException; finally still runs and restores
                // or cleans up the files.
                throw new OException(e.Message, e, true);
            }
            finally
            {
                if (wk != null)
                {
                    // The workbook is closed without saving, so the "_NPOI" copy is left
                    // unchanged.
                    wk.Close(false, Type.Missing, Type.Missing);       //关闭文档  
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(wk);
                    wk = null;
                }
                // If SaveAs never produced the original path, the renamed copy is moved back so
                // the source file is not lost.
                if (File.Exists(excelFilePath) && !File.Exists(oldPath))
                    File.Move(excelFilePath, oldPath);//另存失败时还原源文件
                // Workbooks, then the application, are closed and released, so no Excel process
                // stays open after the call.
                books.Close();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(books);
                appl.Quit();                                                                             //关闭服务 
                System.Runtime.InteropServices.Marshal.ReleaseComObject(appl);
                appl = null;
                // After a good save the original path holds the resaved workbook, so the "_NPOI"
                // copy is no longer needed.
                if (File.Exists(excelFilePath))
                    File.Delete(excelFilePath);//执行完是否删除缓存文件  
            }

        }
         /// <summary>
        /// 实际上导入
        /// </summary>
        /// <param name="context"></param>
        /// <param name="list"></param>
        private void ImportTheData(AsyncContext context, List<FileNameInfo> list)
        {
            // Collects one result per file. A file ending in "_NPOI", or a .dbf whose table comes
            // back null, adds no entry.
            List<ImportConfirmResultEntity> confirmList = new List<ImportConfirmResultEntity>();

            //循环导入数据
            foreach (var singleFile in list)
            {
                // Each file has its own try block, so one failing file is logged and listed while
                // the loop moves on to the next.
                try
                {
                    string filePath = singleFile.FilePath;
                    if (filePath.EndsWith(".dbf"))
                    {
                        //此处为基金行情的导入
                        if (filePath.EndsWith(".dbf"))
                        {
                            List<string> head = FormHelper.GetDbfHead(filePath);//基金行情导入的固定格式如下8-24位
                            Dictionary<string, int> headDic = GetDbfHeadOfGz(head);
                            // All 17 names from DealDataHead must be present. If one is missing,
                            // the whole file is rejected before any row is read.
                            if (headDic.Count != 17)
                            {
                                throw new OException("格式错误", "导入文件格式错误，请核对导入文件", false);
                            }
                            DBFReadService dbf = new DBFReadService(filePath);
                            DataTable dataTable = dbf.Table;
                            if (dataTable != null)
                            {
                                // The .dbf path needs no template: columns are found by name, and
                                // the file is saved and moved the same way as the Excel path.
                                Tuple<List<ImportEntity>, List<ImportFundEntity>> data = GetDataFromGzdbf(dataTable, headDic,singleFile);
                                _service.ImportGzData(data);
                                Utility.FileMove(filePath);
                                confirmList.Add(new ImportConfirmResultEntity { FilePath = singleFile.FilePath, ErrorNo = 0 });
                            }
                            
                        }
                    }
                    else if(!(IsEndWithNPOI(singleFile.FilePath)))
                    {
                        //暂时用这个找一找需要分拣的基金里有没有这个模板的，没有的话认为没有模板给提示
                        if (singleFile.FileDate == 0)
                        {
                            confirmList.Add(new ImportConfirmResultEntity { FilePath = singleFile.FilePath, ErrorNo = -1, ErrorInfo = "找不到该基金，请检查基金列表是否有此基金代码！" });
                        }
                        else
                        {
                            getTemplateInfo(singleFile, confirmList);
                        }
                    }
                }
                catch (ServiceCallerException ex)
                {
                    string log = "文件名：" + singleFile.FilePath + "，导入异常，错误信息：" + ex.ErrorInfo;
                    confirmList.Add(new ImportConfirmResultEntity { FilePath = singleFile.FilePath, ErrorNo = ex.ErrorNo, ErrorInfo = ex.ErrorInfo });
                    GContext.Get<ILogManager>().LogMenu("执行导入", log);
 
                }
                catch (Exception ex)
                {
                    string log = "文件名：" + singleFile.FilePath + "，导入异常，错误信息：" + ex.Message;
                    confirmList.Add(new ImportConfirmResultEntity { FilePath = singleFile.FilePath, ErrorNo = -1, ErrorInfo = ex.Message });
                    GContext.Get<ILogManager>().LogMenu("执行导入", log);

                }


            }

            //显示导入结果
            _async.CallView<List<ImportConfirmResultEntity>>(_view.ShowImportResult, confirmList);
        }

        public void QueryData(int page, int date = 0, string fundId = "")
        {
            // Stops a query still in progress, so only the most recent request fills LocalData and
            // refreshes the view.
            if (_async.IsRunning<int, int, string>(QueryTheData))
            {
                _async.StopInvoke<int, int, string>(QueryTheData);
            }
            _async.BeginInvoke<int, int, string>(QueryTheData, page, date, fundId);
        }

        public void QueryTheData(AsyncContext context, int page, int date = 0, string fundId = "")
        {
            // The list is emptied before the service call, so the view reads an empty list while
            // the new page loads.
            lock (_localData)
            {
                _localData.Clear();
            }
            try
            {
                // Pages are 1-based with 100 rows each; page 3 starts at row 200.
                int start = (page - 1) * 100;
                int total;
                List<QueryDetailEntity> cacheData = _service.QueryGzData(out total, start, 100, date, fundId);
                // Rounds the page count up; total 250 gives 249 / 100 + 1 = 3. Total 0 gives 1,
                // because -1 / 100 truncates to 0.
                int pageCount = (total - 1) / 100 + 1;
                // A stopped query returns here without filling the list. The check after AddRange
                // skips the view refresh in the same way.
                if (context.NeedStop)
                {
                    return;
                }

                lock (_localData)
                {
                    _localData.AddRange(cacheData);
                }

                if (context.NeedStop)
                {
                    return;
                }


                _async.CallView(_view.DoRefresh);
                _async.CallView<int>(_view.ResetViewStatus, pageCount);
            }
            catch (Exception ex)
            {
                // Query failures are not rethrown; they reach the view as an OException.
                _async.CallView<OException>(_view.OnError, new OException("查询估值表异常", ex, false));
            }
        }

        public int GetLastTradeDate()
        {
            return _service.GetNextTradeDate(-1);
        }

        /// <summary>
        ///读取基金行情估值表dbf格式
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dic"></param>
        /// <param name="fileInfo"></param>
        /// <returns></returns>
        public Tuple<List<ImportEntity>,List<ImportFundEntity>> GetDataFromGzdbf(DataTable dt, Dictionary<string, int> dic,FileNameInfo fileInfo)
        {
            List<ImportEntity> datas = new List<ImportEntity>();
            // value and _valueType end up in the single fund entity returned after the row loop.
            double value = 0;
            _valueType = '\0';
            // Each table row becomes one ImportEntity. dic supplies the column index for each
            // known header name, and columns not in dic are ignored.
            for (int i = 0; i != dt.Rows.Count; i++)
            {
                ImportEntity data = new ImportEntity();
                foreach (KeyValuePair<String, int> pair in dic)
                {
                    string row = dt.Rows[i][pair.Value].ToString();
                    switch (pair.Key)
                    {
                        case "LIQUIDATEDATE":
                            data.LiquidateDate = Utility.ConvertToData(row);
                            continue;
                        case "FASUBJECTNO":
                            data.FaSubjectNo = row;
                            // The row whose subject number is one of these five is remembered, and
                            // its FAASSET cell becomes the fund value. If none appears, the type
                            // stays '\0' and the value 0.
                            if (row == "3304" || row == "1304" || row == "2305" || row == "1707" || row == "3209")
                            {
                                _faValueRowIndex = i;
                                _valueType = FaFundTypes.CNS_1_产品份额;
                            }
                            continue;

                        case "FASUBJECTNAME":
                            data.FaSubjectName = row;
                            continue;
                        case "STOCKAMOUNT":
                            data.StockAmount = Convert.ToDouble(row);
                            continue;
                        case "FACOST":
                            data.FaCost = Convert.ToDouble(row);
                            continue;
                        case "FAPRICE":
                            data.FaPrice = Convert.ToDouble(row);
                            continue;
                        case "FAASSET":
                            data.FaAsset = Convert.ToDouble(row);
                            // Matching is by the remembered row index; resetting it to -1 stops
                            // later rows from overwriting the value.
                            if (i == _faValueRowIndex)
                            {
                                value = Convert.ToDouble(row);
                                _faValueRowIndex = -1;
                            }
                            continue;
                        case "INVESTTYPE":
                            data.InvestType = ConvertHelper.ConvertToChar(row);
                            continue;
                        case "MARKETNOSRC":
                            data.MarketNoSrc = ConvertHelper.ConvertToChar(row);
                            continue;
                        case "TURNOVERTYPE":
                            data.TurnoverType = ConvertHelper.ConvertToChar(row);
                            continue;
                        case "REPORTCODE":
                            data.ReportCode = row;
                            continue;
                        case "CURRENCYNO":
                            data.CurrencyNo = row;
                            continue;
                        case "EXCHANGE":
                            data.ExchangePrice = Convert.ToDouble(row);
                            continue;
                        case "FAASSETADD":
                            data.FaAssetAdd = Convert.ToDouble(row);
                            continue;
                        case "FICATIONCOST":
                            data.FaCostSelf = Convert.ToDouble(row);
                            continue;
                        case "FAVALUE":
                            data.FaPriceSelf = Convert.ToDouble(row);
                            continue;
                        case "CAPITALPROFIT":
                            data.FaAssetSelf = Convert.ToDouble(row);
                            continue;
                           
                    }
                }
                data.FundCode = fileInfo.FundCode;
                datas.Add(data);
            }
            List<ImportFundEntity> fundDatas = new List<ImportFundEntity>();
            // Runs exactly once, so the second tuple item always holds one fund entity.
            for (int j = 0; j < 1; j++)
            {
                ImportFundEntity fundData = new ImportFundEntity();
                fundData.FaType = _valueType;
                fundData.FaValue = value;
                fundDatas.Add(fundData);
            }

            return new Tuple<List<ImportEntity>, List<ImportFundEntity>>(datas, fundDatas);
        }

        //基金行情
        public List<ListHead> DealDataHead()
        {
            // The 17 .dbf column names; ImportTheData requires every one of them to be found.
            List<ListHead> heads = new List<ListHead>();
            heads.Add(new ListHead { OutName = "LIQUIDATEDATE" });
            heads.Add(new ListHead { OutName = "FASUBJECTNO" });
            heads.Add(new ListHead { OutName = "FASUBJECTNAME" });
            heads.Add(new ListHead { OutName = "STOCKAMOUNT" });
            heads.Add(new ListHead { OutName = "FACOST" });
            heads.Add(new ListHead { OutName = "FAPRICE" });
            heads.Add(new ListHead { OutName = "FAASSET" });
            heads.Add(new ListHead { OutName = "INVESTTYPE" });
            heads.Add(new ListHead { OutName = "MARKETNOSRC" });
            heads.Add(new ListHead { OutName = "TURNOVERTYPE" });
            heads.Add(new ListHead { OutName = "REPORTCODE" });
            heads.Add(new ListHead { OutName = "CURRENCYNO" });
            heads.Add(new ListHead { OutName = "EXCHANGE" });
            heads.Add(new ListHead { OutName = "FAASSETADD" });
            heads.Add(new ListHead { OutName = "FICATIONCOST" });
            heads.Add(new ListHead { OutName = "FAVALUE" });
            heads.Add(new ListHead { OutName = "CAPITALPROFIT" });
            return heads;
        }

        public Dictionary<string, int> GetDbfHeadOfGz(List<string> dt)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            // For each file column, its upper-cased name is compared with the expected names. The
            // first column carrying a name wins, so a later duplicate is not added. For example,
            // ["liquidatedate","X","FaSubjectNo"] gives {LIQUIDATEDATE:0, FASUBJECTNO:2}.
            for (int i = 0; i != dt.Count(); i++)
            {
                foreach (ListHead head in DealDataHead())
                {
                    string row = dt[i];
                    if (row.ToUpper() != head.OutName) continue;
                    if (dic.Keys.Contains(head.OutName)) break;
                    dic[head.OutName] = i;
                }
            }
            return dic;
        }

        //基金行情excel
        public Tuple<List<ImportEntity>,List<ImportFundEntity>> GetDataFromGzExcel(DataTable dt, Dictionary<string, int> dic
            , FileNameInfo fileInfo)
        {
            // Rows are read by an inner loop that runs until a row throws. The catch logs that row
            // and breaks out, and the outer loop starts again at the next row, so a bad row is
            // skipped without ending the file.
            List<ImportEntity> datas = new List<ImportEntity>();
            double value = 0;
            _valueType = '\0';
            int i = 0;
            string ex = "";
            bool isEnd = false;
            bool isWhile = false;
            string valueNumber = "";
            string valueColumn = "";
            string valueRow = "";
            // strPath starts with the file path, so only the first error message in the log names
            // the file.
            string strPath = fileInfo.FilePath + ",";
            // Per-file lists are cleared because they are fields reused across files.
            valueRowColumn.Clear();
            _fundEntityList.Clear();
            while (i != dt.Rows.Count)
            {
                int j = i;
                while (j != dt.Rows.Count)
                {
                    // _spaceRowAndCount maps each blank sheet row (1-based) to the number of blank
                    // rows up to it. For example, with start row 5 and sheet row 7 blank, table
                    // index 2 gives 2+5+0 = 7, so _spaceRowCount becomes 1 and row 8 is reported.
                    foreach (var d in _spaceRowAndCount)
                    {
                        if (d.Key == i + _dataStartRow + _spaceRowCount)
                        {
                            _spaceRowCount = d.Value;
                        }
                    }

                    ImportEntity data = new ImportEntity();
                    try
                    {
                        foreach (KeyValuePair<String, int> pair in dic)
                        {

                            // dic here maps "ColumnN" names to column indexes, as built in
                            // dealExcel.
                            string row = dt.Rows[j][pair.Value].ToString();
                            valueColumn = pair.Key;
                            int nameNumber = 0;
                            // Takes the number in the column name by testing 1 to dic.Count and
                            // keeping the largest match; "Column12" contains 1, 2 and 12, so it
                            // gives 12.
                            for (int k = 1; k <= dic.Count; k++)
                            {
                                if (valueColumn.Contains(k.ToString()))
                                {
                                    nameNumber = k;
                                }
                            }
                            valueNumber = nameNumber.ToString();
                            int fieldId = 0;
                            // Finds the template field placed at that column. If none is, fieldId
                            // stays 0 and the switch ignores the column.
                            foreach (KeyValuePair<int, int> p in _fieldOrderDic)
                            {
                                if (p.Value == nameNumber)
                                    fieldId = p.Key;
                            }
                            switch (fieldId)
                            {
                                // A non-empty subject code is compared with each fund parameter
                                // name. A match records a marker "type_row_order", telling the
                                // loop below which cell on this row holds a fund value.
                                case 1:
                                    if (row != "")
                                    {
                                        data.FaSubjectNo = row;
                                        foreach (FaFund fund in _fundFieldOrderList)
                                        {
                                            if (fund!=null && fund.FaName.Trim() == row.Trim())
                                            {
                                                string strFa = "";
                                                if (fund.FieldId == 1)
                                                    strFa = FaFundTypes.CNS_1_产品份额 + "_" + i + "_" + fund.OrderId + "";
                                                else if (fund.FieldId == 2)
                                                    strFa = FaFundTypes.CNS_2_产品净值 + "_" + i + "_" + fund.OrderId + "";
                                                valueRowColumn.Add(strFa);                                               
                                               
                                            }
                                            
                                        }

                                    }
                                    else
                                    {
                                        // An empty subject code does not fail here; the flag only
                                        // picks which column number the error message shows if the
                                        // row throws later.
                                        isWhile = true;
                                        valueRow = valueNumber;
                                    }
                                    break;

                                case 2:
                                    data.FaSubjectName = row;
                                    break;
                                case 10:
                                    // Empty numeric cells count as 0, but any other text that is
                                    // not a number throws, and that row is then skipped and
                                    // logged.
                                    if (row == "")
                                    {
                                        row = "0";
                                    }
                                    data.FaAssetAdd = Convert.ToDouble(row);
                                    break;
                                case 4:
                                    if (row != "")
                                    {
                                        // Only the first character of the market cell is kept.
                                        data.MarketNoSrc = row[0];
                                    }

                                    break;

                                case 5:
                                    data.ReportCode = row;
                                    break;
                                case 8:
                                    if (row == "")
                                    {
                                        row = "0";
                                    }
                                    data.FaPrice = Convert.ToDouble(row);
                                    data.FaPriceSelf = Convert.ToDouble(row);
                                    break;
                                case 6:
                                    if (row == "")
                                    {
                                        row = "0";
                                    }
                                    data.FaCost = Convert.ToDouble(row);
                                    data.FaCostSelf = Convert.ToDouble(row);
                                    break;
                                case 9:
                                    if (row == "")
                                    {
                                        row = "0";
                                    }
                                    data.FaAsset = Convert.ToDouble(row);
                                    data.FaAssetSelf = Convert.ToDouble(row);
                                    break;
                                case 7:
                                    if (row == "")
                                    {
                                        row = "0";
                                    }
                                    data.StockAmount = Convert.ToDouble(row);
                                    break;

                            }
                            // Markers are kept for the whole file but match only on their own row.
                            // For example, a marker with parts type, 3 and 12 fires on row 3 when
                            // this column's index plus one is 12, adding that cell as a fund value
                            // of that type.
                            foreach (string valueField in valueRowColumn)
                            {
                                string[] valueFieldN = valueField.Split('_');
                                if (valueFieldN.Length == 3)
                                {
                                    if (valueFieldN[1] == j.ToString())
                                    {
                                        if (valueFieldN[2] == (pair.Value + 1).ToString())
                                        {
                                            value = string.IsNullOrWhiteSpace(row) ? 0 : Convert.ToDouble(row);
                                            ImportFundEntity fundData = new ImportFundEntity();
                                            fundData.FaType = Convert.ToChar(valueFieldN[0]);
                                            fundData.FaValue = value;
                                            _fundEntityList.Add(fundData);
                                        }
                                    }
                                }                                
                            }
                        }
                        // Values with no template column are fixed: fund code and date come from
                        // the file info, currency "BB01", rate 1, and invest and turnover type
                        // '1'.
                        data.FundCode = fileInfo.FundCode;
                        data.LiquidateDate = fileInfo.FileDate;
                        data.InvestType = '1';
                        data.TurnoverType = '1';
                        data.CurrencyNo = "BB01";
                        data.ExchangePrice = 1;
                        // When the sheet has no report code, both report code and market are
                        // derived from the subject code using the template's prefix and suffix
                        // rules.
                        if (data.ReportCode == "" || data.ReportCode == null)
                        { 
                            data.ReportCode = getReportCode(data.FaSubjectNo);
                            data.MarketNoSrc = getMarketNo(data.FaSubjectNo);
                        }

                        datas.Add(data);
                        // i follows j, so the outer loop resumes after the last row handled,
                        // whether it succeeded or not.
                        j = j + 1;
                        i = j;
                    }
                    catch
                    {
                        if (isEnd)//遇到合计行，结束循环
                        {
                            throw new Exception("导入数据异常");
                        }                       
                        // Rebuilds the 1-based sheet row number from the table index, the start
                        // row and the blank rows skipped before it.
                        int rowNumber = _spaceRowCount + _dataStartRow + j;
                        j = j + 1;
                        i = j;
                        
                        if (isWhile)
                        {
                            isWhile = false;
                            strPath = strPath + rowNumber + "行，科目代码" + valueRow + "数据存在问题;";
                        }
                        else
                        {
                            strPath = strPath + rowNumber + "行，科目代码" + valueNumber + "数据存在问题;";
                        }
                        // Errors pile up in ex and are only logged at the end. The file still
                        // imports its good rows.
                        ex += strPath;
                        strPath = "";
                        break;
                    }

                }
            }
            if (ex != "")
            {
                string log = "文件路径：" + ex;
                GContext.Get<ILogManager>().LogMenu("执行导入", log);
            }

            // A file with no usable row throws, and ImportTheData lists it as failed.
            if (datas.Count <= 0)
            {                
                throw new Exception("导入数据有误");
            }
            else
            {
                List<ImportFundEntity> fundDatas = new List<ImportFundEntity>();
                // With no fund parameters in the template, the second tuple item is null.
                // Otherwise only entities with a set FaType are passed on.
                if (_fundFieldOrderList == null || _fundFieldOrderList.Count <= 0)
                {
                    fundDatas = null;
                }
                else
                {
                    foreach (var data in _fundEntityList)
                    {
                        if (data.FaType != 0)
                        {
                            fundDatas.Add(data);
                        }
                    }
                    _fundEntityList.Clear();
                }
                return new Tuple<List<ImportEntity>, List<ImportFundEntity>>(datas, fundDatas);
            }
        }

        //从科目代码中获取报表编码
        private string getReportCode(string SubjectNo)
        { 
            string reportCode = "";
            bool isString = false;
            int i = 0;
            // Uses the first configured pair where the code starts with the prefix, ends with the
            // suffix and is longer than the prefix alone. For example, prefix "1102", empty suffix
            // and code "1102600000" give "600000". With no match, the result is empty.
            for (i = 0; i < _preFormat.Count; i++)
            {
                if (SubjectNo.StartsWith(_preFormat[i]) && SubjectNo.EndsWith(_afterFormat[i]) && SubjectNo!=_preFormat[i])
                {
                    isString = true;
                    break;
                }
            }
            if (isString)
            {
                reportCode = SubjectNo.Replace(_preFormat[i],"");
                if (_afterFormat[i] != string.Empty)
                {
                    reportCode = reportCode.Replace(_afterFormat[i], "");
                }
            }
            return reportCode;
        }
        /// <summary>
        /// Maps subject-code prefixes to market strings; it is read by getMarketNo.
        /// </summary>
        Dictionary<string, string> _marketDic = new Dictionary<string, string>();
        List<string> _positionFormats = new List<string>();
        /// <summary>
        /// _preFormat and _afterFormat are parallel lists, where one index holds one prefix and
        /// suffix pair.
        /// </summary>
        List<string> _preFormat = new List<string>();
        List<string> _afterFormat = new List<string>();
        /// <summary>
        /// Separator between prefix and suffix in each "position" entry.
        /// </summary>
        private readonly string[] CNS_SPLIT = new string[] { "<AT>" };

        //从选择预公布导入中的配置获取出客户设置的报表编码和市场的对应
        private List<string> GetpositionFormats(List<TemplateSubjectParamEntity> templates)
        {
            // Cleared on every call, so rules from the previous file's template do not carry over.
            _preFormat.Clear();
            _afterFormat.Clear();

            const string CNS_POSITION = "position";
            List<string> position = new List<string>();
            // The "position" column's FieldId comes from TemplateDealField. The template's
            // parameter with that FieldId keeps its rules in Remark, separated by ';' and with all
            // spaces removed.
            TemplateSubjectParamEntity subjectParam = TemplateDealField.GetDealColumns().SubjectParamEntity.Find(p => p.FieldName == CNS_POSITION);
            if (subjectParam != null)
            {
                TemplateSubjectParamEntity p = templates.Find(p1 => p1.FieldId == subjectParam.FieldId);
                if (p != null)
                {
                    List<string> parameters = p.Remark.Trim().Split(';').ToList();
                    parameters.ForEach(p2 =>
                    {
                        string s = p2.Replace(" ", "");
                        if (!string.IsNullOrEmpty(s))
                        {
                            position.Add(s);
                        }
                    });
                }
            }

            foreach (var s in position)
            {
                // Splits at the first separator only. For example, "1102<AT>SH" gives prefix
                // "1102" and suffix "SH", while "1102" alone gives an empty suffix.
                string[] strs = s.Split(CNS_SPLIT, 2, StringSplitOptions.RemoveEmptyEntries);
                if (strs.Length > 0 && !string.IsNullOrWhiteSpace(strs[0]))
                {
                    _preFormat.Add(strs[0]);
                    _afterFormat.Add(strs.Length >= 2 ? strs[1] : string.Empty);
                }

            }
            return position;
        }
        //从估值表中读出每一个科目对应的市场英文吗
        private char getMarketNo(string SubjectNo)
        {
            string markNo = "0";
            // Takes the first dictionary entry whose key starts the code. If none matches, the
            // default pair leaves "0".
            KeyValuePair<string, string> select = _marketDic.ToList().Find(o=>SubjectNo.StartsWith(o.Key));
            if (!select.Equals(default(KeyValuePair<string, string>)))
            {
                markNo = select.Value;
            }

            // char.Parse throws unless the value is exactly one character. Inside
            // GetDataFromGzExcel that marks the row as bad.
            return char.Parse(markNo);
        }
        //得到客户中的报表编码和市场的键值对
        private Dictionary<string, string> GetMarketDic(List<TemplateSubjectParamEntity> templates)
        {
            // The Remark of the "reportListMarket" parameter holds "key:value" entries separated
            // by ';'.
            const string CNS_MARKET = "reportListMarket";//把所有报表编码和市场的对应存放在remark中
            Dictionary<string, string> marketDics = new Dictionary<string, string>();
            TemplateSubjectParamEntity subjectParam = TemplateDealField.GetDealColumns().SubjectParamEntity.Find(p => p.FieldName == CNS_MARKET);
            if (subjectParam != null)
            {
                TemplateSubjectParamEntity p = templates.Find(p1 => p1.FieldId == subjectParam.FieldId);
                if (p != null)
                {
                    List<string> MarketDics = p.Remark.Trim().Split(';').ToList();
                    foreach (string market in MarketDics)
                    {
                        List<string> Market = market.Split(':').ToList();
                        // Entries that do not split into exactly two parts are skipped. A repeated
                        // key makes Add throw, which fails the whole file in ImportTheData.
                        if (Market.Count == 2)
                        {
                            marketDics.Add(Market[0], Market[1]);
                        }
                    }
                }
            }
            return marketDics;
        }

        //基金行情excel头尾
        public List<ListHead> DealDataHeadExcel()
        {
            // Excel header names looked up by GetExcelHeadOfGz.
            List<ListHead> heads = new List<ListHead>();
            heads.Add(new ListHead { OutName = "科目代码" });
            heads.Add(new ListHead { OutName = "科目名称" });
            heads.Add(new ListHead { OutName = "累计市值变动" });
            heads.Add(new ListHead { OutName = "持仓日盈亏" });
            heads.Add(new ListHead { OutName = "品种" });
            heads.Add(new ListHead { OutName = "市场" });
            heads.Add(new ListHead { OutName = "买卖方向" });
            heads.Add(new ListHead { OutName = "报表编码" });
            heads.Add(new ListHead { OutName = "交易货币代码" });
            heads.Add(new ListHead { OutName = "汇率" });
            heads.Add(new ListHead { OutName = "成本" });
            heads.Add(new ListHead { OutName = "估值单价" });
            heads.Add(new ListHead { OutName = "市值" });
            heads.Add(new ListHead { OutName = "数量" });
            heads.Add(new ListHead { OutName = "累计市值" });
            heads.Add(new ListHead { OutName = "成本市值占比" });
            heads.Add(new ListHead { OutName = "市值净值占比" });
            heads.Add(new ListHead { OutName = "累计成本" });
            heads.Add(new ListHead { OutName = "自由估值价格" });
            heads.Add(new ListHead { OutName = "自由市值" });
            return heads;
        }

        //基金行情
        public Dictionary<string, int> GetExcelHeadOfGz(List<string> dt)
        {
            // Same first-match rule as GetDbfHeadOfGz, but names must match exactly, with no
            // upper-casing.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            for (int i = 0; i != dt.Count(); i++)
            {
                foreach (ListHead head in DealDataHeadExcel())
                {
                    string row = dt[i];
                    if (row != head.OutName) continue;
                    if (dic.Keys.Contains(head.OutName)) break;
                    dic[head.OutName] = i;
                }
            }
            return dic;
        }



        /// <summary>
        /// Reads the first sheet into a table of columnCount unnamed columns, starting at the
        /// 1-based row headerRowIndex (zero-based index headerRowIndex - 1). Cells past columnCount
        /// are ignored.
        /// </summary>
        private static DataSet ImportDataSetFromExcel(Stream excelFileStream, int headerRowIndex, int columnCount)
        {
            DataSet dsNew = new DataSet();
            IWorkbook workbook = null;
            try
            {
                // WorkbookFactory picks the format from the stream content, so a resaved file
                // works even if its extension does not match.
                workbook = WorkbookFactory.Create(excelFileStream);
                ISheet sheet = workbook.GetSheetAt(0);
                DataTable dtNew = new DataTable(sheet.SheetName);
                for (int i = 0; i != columnCount; i++)
                {
                    dtNew.Columns.Add();
                }
                HeadDate.headRowIndex = headerRowIndex;
                string strValue = string.Empty;
                int iSpaceCount = 0;
                Dictionary<int, int> dicSpace = new Dictionary<int, int>();
                for (int i = headerRowIndex - 1; i <= sheet.LastRowNum; i++)
                {
                    IRow rowValue = sheet.GetRow(i);
                    strValue = string.Empty;
                    DataRow dataRow = dtNew.NewRow();
                    // Reading starts at the row's first defined cell. A missing row, or one with
                    // no cells, starts at columnCount, so nothing is read and the row counts as
                    // blank.
                    for (int j = rowValue == null || rowValue.FirstCellNum < 0 ? columnCount : rowValue.FirstCellNum; j < columnCount; j++)
                    {
                        var cell = rowValue.GetCell(j);
                        if (cell != null)
                        {
                            //转StringGuidOfPK 首尾都有空格
                            string temp = CellToString.ReadString(cell, workbook);
                            //为了判断是否为空行
                            if (string.IsNullOrEmpty(temp))
                            {
                                dataRow[j] = "";
                            }
                            else
                            {
                                // All spaces are removed from cell text, including spaces inside
                                // the value.
                                dataRow[j] = temp.Replace(" ", "");
                            }
                            strValue = strValue + dataRow[j];
                        }
                    }

                    // Rows where every read cell is empty are dropped and recorded as 1-based row
                    // to running count. For example, with start row 5 and sheet rows 7 and 9
                    // blank, the map is {7:1, 9:2}, which GetDataFromGzExcel uses to report real
                    // row numbers.
                    if (strValue == string.Empty)
                    {
                        iSpaceCount = iSpaceCount + 1;
                        dicSpace.Add(i+1,iSpaceCount);
                        headerRowIndex = headerRowIndex + 1;
                        _spaceRowAndCount = dicSpace;
                        continue;
                    }

                    dtNew.Rows.Add(dataRow);

                }

                dsNew.Tables.Add(dtNew);
                excelFileStream.Close();
                workbook = null;

                return dsNew;
            }
            finally
            {
                // The stream is closed even when reading fails, and any error from closing it is
                // ignored.
                try
                {
                    excelFileStream.Close();
                    excelFileStream.Dispose();
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Row of the .dbf fund-value subject during GetDataFromGzdbf; -1 means no row is pending.
        /// </summary>
        private int _faValueRowIndex = -1;
        private int _faValueColumnIndex = -1;
        private int _fundNetValueRowIndex = -1;
        private int _fundNetValueColumnIndex = -1;
        private int _fundNetUnitValueRowIndex = -1;
        private int _fundNetUnitValueColumnIndex = -1;
        /// <summary>
        /// Static, so every presenter instance shares it; dealExcel resets it after each parse.
        /// </summary>
        private static int _spaceRowCount = 0;
        private Dictionary<int, int> _fieldOrderDic = new Dictionary<int, int>();
        private List<FaFund> _fundFieldOrderList = new List<FaFund>();
        /// <summary>
        /// Blank-row map filled by ImportDataSetFromExcel and read by GetDataFromGzExcel; it is
        /// static like _spaceRowCount.
        /// </summary>
        private static Dictionary<int, int> _spaceRowAndCount = new Dictionary<int, int>();
        //为了把FaType和value，上新加的方式导入最后一次性插入值
        private char _valueType = '\0';
        /// <summary>
        /// Fund-level values gathered during one Excel parse. GetDataFromGzExcel clears it at the
        /// start and again after copying it out.
        /// </summary>
        private List<ImportFundEntity> _fundEntityList = new List<ImportFundEntity>();
        /// <summary>
        /// Markers of the form type_row_order recorded from subject-code matches in
        /// GetDataFromGzExcel.
        /// </summary>
        private List<string> valueRowColumn = new List<string>();

        //处理预公布模板数据的校验
        private List<TemplateSubjectParamEntity> _subjectParamEntity = new List<TemplateSubjectParamEntity>();
    }
}
