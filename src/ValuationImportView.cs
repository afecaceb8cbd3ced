/*
 * Imports valuation files found by wildcard path patterns and pages through the imported rows in a
 * grid. The user types semicolon-separated patterns into memDirectory. btnStart_Click checks each
 * pattern with checkFilePath, expands it through GetFilePathByWildCard, which uses getFromExcel to
 * group matches by extension, removes duplicate paths and passes the list to the presenter's
 * ImportData. The presenter answers through the IValuationImportView members. Where these check
 * InvokeRequired they move the work onto the UI thread, then refresh the grid bound to LocalData,
 * show results and reset paging. Every query, whether from search, paging, refresh or after an
 * import, clears LocalData, shows the loading panel and calls QueryData with a page number and the
 * remembered date and fund filters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using HSUCF.Controls;
using O.BizCommon.Cache;
using O.BizControl;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.Public;
using O.Common.Skin;
using O.EquityCommon;
using O.Menu.Manage.ValuationImport.Properties;

namespace O.Menu.Manage.ValuationImport
{
        /// <summary>
        /// The view passes itself to ValuationImportViewPresenter and gets import results, query
        /// rows, page counts and errors back through the IValuationImportView members below.
        /// </summary>
        [MenuRequiredCache("Market")]
        public class ValuationImportView : OMenuBase, IValuationImportView
        {
            /// <summary>
            /// Null in design mode, because the constructor creates it only at run time; OnLoad
            /// returns before touching it in that case.
            /// </summary>
            private readonly IValuationImportViewPresenter _presenter;
            /// <summary>
            /// Files to import; cleared on each Start click, filled from every pattern and reduced
            /// to one entry per FilePath before ImportData.
            /// </summary>
            private List<FileNameInfo> _allFileInfo;
            /// <summary>
            /// Date filter of the last search, with 0 meaning none. Paging and RefreshData reuse it
            /// together with _lastFund, so every page is queried with the same filters;
            /// ShowImportResult resets both.
            /// </summary>
            private int _lastDate;
            private string _lastFund;
            private int _currentConfigId;
            public Dictionary<int, int> _templateInfo;
            private int _dataStartRow;
            private int _columnCount;
            private bool _flag;
        
            /// <summary>
            /// Trimmed path patterns from the latest Start click, in the order they were typed.
            /// </summary>
            private List<string> _pathList;
        
            private string _s;

            private IContainer components = null;
            private OPanel pnlTop;
            private OFlatButtonH28 btnStart;
            private OLabel oLabel1;
            private OSeparateLabel slblBottom;
            private OMemoEdit memDirectory;
            private OLabel lblTextTip;
            private OPictureBox pboxTip;
            private OPictureBox pboxPoint;
            private OSeparateLabel slblPath;
            private OLabel lblPath;
            private OPanel pnlBottom;
            private OLabel oLabel2;
            private OPanel pnlData;
            private OGridControl gcData;
            private OGridView gvData;
            private OLabelDateTimePicker gzDate;
            private OFlatButtonH28 btnSearch;
            private OPanel pnlPages;
            private MultiComboFund cboFund;
            private OFlatButtonH28 btnTop;
            private OFlatButtonH28 btnUp;
            private OFlatButtonH28 btnBottom;
            private OFlatButtonH28 btnDown;
            private OLabel oLabel3;
            private OFlatButtonH28 btnBottom2;
            private OFlatButtonH28 btnBottom1;
            private OLabelNumericEditor numPages;
            private OFlatButtonH28 btnGo;
        
            /// <summary>
            /// The paging buttons start disabled until ResetViewStatus enables them through
            /// JudgePageValue. The picker's NullValue is cleared after InitializeComponent, which
            /// sets a fixed one, so the date filter begins empty.
            /// </summary>
            public ValuationImportView()
            {
                this._allFileInfo = new List<FileNameInfo>();
                this._lastDate = 0;
                this._lastFund = "";
                this._templateInfo = new Dictionary<int, int>();
                this._pathList = new List<string>();
                this._s = "";
                this.InitializeComponent();
                this.gzDate.Appearance.AllowNullValue = true;
                this.gzDate.NullValue = null;
                this.numPages.Value=1;
                this.btnTop.Enabled = false;
                this.btnUp.Enabled = false;
                this.btnBottom.Enabled = false;
                this.btnDown.Enabled = false;
                this.btnGo.Enabled = false;
                if (!FormHelper.IsDesignMode())
                {
                    this._presenter = new ValuationImportViewPresenter(this);
                }
            }
        
            /// <summary>
            /// Restores the path text saved by the PluginClosing handler and binds the grid to the
            /// presenter's LocalData list. Later code updates the grid by changing that list and
            /// calling RefreshDataSource, not by reassigning DataSource.
            /// </summary>
            protected override void OnLoad(EventArgs e)
            {
                 base.OnLoad(e);
                if (O.Common.Public.FormHelper.IsDesignMode())
                {
                    return;
                }

                this._lastDate = 0;
                this._lastFund = "";
                this.memDirectory.EditValue = DirectoryConfig.Instance.LastConfig;
                this.gcData.DataSource = this._presenter.LocalData;
                this.cboFund.RefreshData();
                this.pboxTip.Image = OSkinManager.ImagePools.操作图标_点号;
                this.pboxPoint.Image = OSkinManager.ImagePools.操作图标_点号;
            }
           
            /// <summary>
            /// Requeries page 1 with the remembered filters, but only when rows are already shown;
            /// an empty grid is left as it is.
            /// </summary>
            public override void RefreshData()
            {
                if (this._presenter.LocalData.Count > 0)
                {
                    this._presenter.LocalData.Clear();
                    this.gvData.ShowLoadingPanel();
                    this.numPages.Value=1;
                    this._presenter.QueryData(1, this._lastDate, this._lastFund);
                }
            }
            /// <summary>
            /// Line breaks are removed before splitting on ";", so a pattern may wrap across lines;
            /// "d:\a\x_.xls;\r\n d:\b\y_.csv" yields two trimmed patterns. Every pattern is checked
            /// before any directory is listed, and all problems appear together in one message box.
            /// </summary>
            private void btnStart_Click(object sender, EventArgs e)
            {
                string str = this.memDirectory.EditValue.ToString().Replace("\r", "").Replace("\n", "");
                string[] separator = new string[] { ";" };
                string[] temp = str.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                List<string> list = temp.Select(item => item.Trim()).ToList();
                _pathList = list;
                StringBuilder msg = new StringBuilder();
              
                this._allFileInfo.Clear();
                foreach (string item in list)
                {
                    msg.Append(this.checkFilePath(item));
                }
             
                if (msg.ToString() != "")
                {
                    OMsgBoxUtility.ShowException(this.FindForm(), new OException("提示", msg.ToString(), true), true);
                    return;
                }
                foreach (string item in list)
                {
                    this._allFileInfo.AddRange(this.GetFilePathByWildCard(item));
                    // Duplicates are removed after each pattern, so a file matched by two patterns
                    // is imported once, as its first match.
                    this._allFileInfo = this._allFileInfo.GroupBy(p => p.FilePath).Select(g => g.First()).ToList();
                }
                // Patterns that pass the checks can still match no files; that case stops here.
                if (this._allFileInfo.Count == 0)
                {
                    OMsgBoxUtility.ShowException(this.FindForm(), new OException("", "请输入有效文件路径", true), true);
                    return;
                }
                // btnStart stays disabled until OnError or ShowImportResult restores it.
                btnStart.Text = Resources.ValuationImportView_正在导入;
                btnStart.Enabled = false;

                this._presenter.ImportData(this._allFileInfo);
            }

            /// <summary>
            /// Saves the path text only when it is not blank, so closing with an empty box keeps
            /// the previously saved value.
            /// </summary>
            private void ValuationImportView_PluginClosing(object sender, EventArgs e)
            {
                if (!string.IsNullOrWhiteSpace(this.memDirectory.EditValue.ToString()))
                {
                    DirectoryConfig.Instance.LastConfig = this.memDirectory.EditValue.ToString();
                    DirectoryConfig.Instance.Save();
                }
            }
            /// <summary>
            /// A null NullValue on the picker means no date was chosen and is sent as 0. Both
            /// filters are stored so that the paging buttons reuse them.
            /// </summary>
            private void btnSearch_Click(object sender, EventArgs e)
            {
                this._presenter.LocalData.Clear();
                this.gvData.ShowLoadingPanel();
                _lastDate = !this.gzDate.NullValue.HasValue ? 0 : Utility.ConvertToInt(this.gzDate.Value);
                _lastFund = this.cboFund.Value;
                this.numPages.Value=1;

                this._presenter.QueryData(1, this._lastDate, this._lastFund);
            }
 
            /// <summary>
            /// Steps back one page but never below 1; on page 1 it queries page 1 again.
            /// </summary>
            private void btnUp_Click(object sender, EventArgs e)
            {
                if (this.numPages.Value >= 1)
                {
                    if (this.numPages.Value > 1)
                    {
                        this.numPages.Value--;
                    }
                    this._presenter.LocalData.Clear();
                    this.gvData.ShowLoadingPanel();
        
                    this._presenter.QueryData(Convert.ToInt32(this.numPages.Value), this._lastDate, this._lastFund);
        
                }
            }
        
            /// <summary>
            /// Steps forward but never past numPages.Maximum, the page count from ResetViewStatus;
            /// on the last page it queries that page again.
            /// </summary>
            private void btnDown_Click(object sender, EventArgs e)
            {
                if (this.numPages.Value <= this.numPages.Maximum)
                {
                    if (this.numPages.Value < this.numPages.Maximum)
                    {
                        this.numPages.Value++;
                    }
                    this._presenter.LocalData.Clear();
                    this.gvData.ShowLoadingPanel();
                    this._presenter.QueryData(Convert.ToInt32(this.numPages.Value), this._lastDate, this._lastFund);
        
                }
            }
        
            private void btnTop_Click(object sender, EventArgs e)
            {
                this.numPages.Value = 1;   
                this._presenter.LocalData.Clear();
                this.gvData.ShowLoadingPanel();
                this._presenter.QueryData(Convert.ToInt32(this.numPages.Value), this._lastDate, this._lastFund);
            }
        
            /// <summary>
            /// Maximum holds the page count from the latest ResetViewStatus call.
            /// </summary>
            private void btnBottom_Click(object sender, EventArgs e)
            {
                this.numPages.Value = this.numPages.Maximum;
                this._presenter.LocalData.Clear();
                this.gvData.ShowLoadingPanel();
                this._presenter.QueryData(Convert.ToInt32(this.numPages.Value), this._lastDate, this._lastFund);
            }
        
            /// <summary>
            /// Only the lower bound is enforced here: a value below 1 is raised to 1, and any other
            /// typed page is sent as it is.
            /// </summary>
            private void btnGo_Click(object sender, EventArgs e)
            {
                if (this.numPages.Value < 1)
                {
                    this.numPages.Value = 1;
                    this._presenter.LocalData.Clear();
                    this.gvData.ShowLoadingPanel();
                    this._presenter.QueryData(Convert.ToInt32(this.numPages.Value), this._lastDate, this._lastFund);
                }
                else
                {
                    this._presenter.LocalData.Clear();
                    this.gvData.ShowLoadingPanel();
                    this._presenter.QueryData(Convert.ToInt32(this.numPages.Value), this._lastDate, this._lastFund);
                }
            }
        
            #region IView 成员
        
            /// <summary>
            /// Presenter callback that re-posts itself to the UI thread when called from another
            /// thread. The "no data" label is hidden once rows arrive and is never shown again
            /// here.
            /// </summary>
            public void DoRefresh()
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action(this.DoRefresh));
                    return;
                }
                this.gcData.RefreshDataSource();
                if (this._presenter.LocalData.Count != 0)
                {
                    this.oLabel2.Visible = false;
                }
            }
        
            /// <summary>
            /// Receives the total page count; for example, 5 sets Maximum to 5 and the label to
            /// five pages, then updates the buttons and hides the loading panel. Unlike the other
            /// callbacks, it does not check InvokeRequired.
            /// </summary>
            public void ResetViewStatus(int count)
            {
                this.numPages.Maximum = count;
                this.oLabel3.Text = String.Format("总{0}页", count);    //显示总共多少页         
                JudgePageValue();    //根据位置改变按钮事件的状态
                this.gvData.HideLoadingPanel();
               
                
            }
        
            /// <summary>
            /// Restores btnStart so a failed import can be retried, and hides a loading panel that
            /// a failed query left open.
            /// </summary>
            public void OnError(Exception error)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action<Exception>(this.OnError), error);
                    return;
                }
                this.gvData.HideLoadingPanel();
                OMsgBoxUtility.ShowException(this.FindForm(), new OException(error.Message, error,true), true);
                this.btnStart.Text = Resources.ValuationImportView_开始导入;
                this.btnStart.Enabled = true;
            }
        
            /// <summary>
            /// With an empty list it returns before restoring btnStart or querying again. Otherwise
            /// it shows the result dialog, which blocks until it is closed, then clears both
            /// filters and the fund box and reloads page 1 so the new rows are visible.
            /// </summary>
            public void ShowImportResult(List<ImportConfirmResultEntity> resultResult)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action<List<ImportConfirmResultEntity>>(this.ShowImportResult), resultResult);
                    return;
                } 
                if (resultResult.Count <= 0)
                {
                    return;
                }
                ShowResult(resultResult);
                this.btnStart.Text = Resources.ValuationImportView_开始导入;
                this.btnStart.Enabled = true;

                this._presenter.LocalData.Clear();
                this.gvData.ShowLoadingPanel();
                this._lastDate = 0;
                this._lastFund = "";
                this.gzDate.NullValue = null;
                this.cboFund.Value = "";
                this.numPages.Value = 1;

                this._presenter.QueryData(1, this._lastDate, this._lastFund);
            }
 
            #endregion
        
            #region 私有方法
            /// <summary>
            /// Groups the matched files by the pattern's extension. A pattern ending in ".xls"
            /// gives two groups: names ending in ".xls" first and all other names second. Any other
            /// pattern, ".xlsx" included, gives a single group with every file.
            /// </summary>
            private List<List<FileInfo>> getFromExcel(string filePath, FileInfo[] files)
            {
                List<List<FileInfo>> fullPaths = new List<List<FileInfo>>();//里面放了两组FileInfo集合，第一组是excel格式的文件集合  第二组是其他格式的文件集合。
                if (filePath.EndsWith(".xls"))
                {
                    List<FileInfo> list1 = new List<FileInfo>();
                    List<FileInfo> list2 = new List<FileInfo>();
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (files[i].Name.EndsWith(".xls"))
                        {
                            list1.Add(files[i]);
                        }
                        else
                        {
                            list2.Add(files[i]);
                        }
                    }
                    fullPaths.Add(list1);
                    fullPaths.Add(list2);
                }
                else
                {
                    List<FileInfo> list = new List<FileInfo>();
                    for (int i = 0; i < files.Length; i++)
                    {
                        list.Add(files[i]);
                    }
                    fullPaths.Add(list);
                }
                return fullPaths;
            }
        
             //通过通配符获取文件路径
            private List<FileNameInfo> GetFilePathByWildCard(string filePath)
            {
                // Turns one pattern into FileNameInfo entries. The pattern is lowercased, split at
                // its last backslash into directory and name, and each "_" in the name becomes "*"
                // for GetFiles. prefixLength, the index of the last "_" in the pattern name, is
                // how many leading characters of each matched name are dropped to get the fund
                // code. For example, "d:\data\abc_.xls" lists "abc*.xls", and a file abc001_9.xls
                // splits into ["abc001","9"], giving FundCode "001" and FileDate 9.
                string fundCode = "";
                int fileDate = 0;
                filePath = filePath.ToLower();
                List<FileNameInfo> fullPaths = new List<FileNameInfo>();
                string directoryPath = filePath.Substring(0, filePath.LastIndexOf(@"\"));
                // A bare drive such as "d:" gets a trailing backslash, so the root of that drive
                // is listed.
                if (!directoryPath.Contains(@"\"))
                {
                    directoryPath = directoryPath + @"\";
                }
                string nameregex = filePath.Substring(filePath.LastIndexOf(@"\") + 1);
                int prefixLength = nameregex.LastIndexOf("_");
                DirectoryInfo dir = new DirectoryInfo(directoryPath);
                // prefixLength was taken before this step, so it still counts the "old_"
                // characters: "old_abc_.xls" has prefixLength 7 and lists "*abc*.xls".
                if (nameregex.Contains("old_"))
                {
                    nameregex = nameregex.Replace("old_", "*");
                }
                nameregex = nameregex.Replace("_", "*");
                string fileName = "";
                FileInfo[] fullNames = dir.GetFiles(nameregex);
                List<List<FileInfo>> sortFileList = getFromExcel(filePath, fullNames);
                List<FileInfo> excelList = new List<FileInfo>();
                List<FileInfo> otherList = new List<FileInfo>();
                // For a ".xls" pattern only the first group is read; listed names that do not end
                // in ".xls" land in the second group and are skipped.
                if (filePath.EndsWith(".xls"))
                {
                    excelList = sortFileList[0];
                    otherList = sortFileList[1];

                }
                else if (filePath.EndsWith(".csv"))
                {
                    otherList = sortFileList[0];
                }
                if (filePath.EndsWith(".xls"))
                {
                    foreach (FileInfo fileTemp in excelList)
                    {
                        // fileDate is reset for each file, so a name without a date part records
                        // 0. One part gives only the code, two parts give code and date, and three
                        // parts take the date from the third and ignore the middle one; four or
                        // more parts match no case.
                        fileDate = 0;
                        fileName = fileTemp.Name.Remove(fileTemp.Name.LastIndexOf("."));
                        string[] name = fileName.Split('_');
                        int arrayLength = name.Length;
                        switch (arrayLength)
                        {
                            case 1:
                                fundCode = name[0].Substring(prefixLength);//资产代码
                                break;

                            case 2:
                                fundCode = name[0].Substring(prefixLength);//资产代码
                                int.TryParse(name[1], out fileDate);//日期
                                break;
                            case 3:
                                fundCode = name[0].Substring(prefixLength);//资产代码
                                int.TryParse(name[2], out fileDate);//日期
                                break;
                        }
                        fullPaths.Add(new FileNameInfo { FundCode = fundCode, FilePath = fileTemp.FullName, FileDate = fileDate });
                    }
                }
                else if (filePath.EndsWith(".csv"))
                {
                    foreach (FileInfo fileTemp in otherList)
                    {
                        fileDate = 0;
                        fileName = fileTemp.Name.Remove(fileTemp.Name.LastIndexOf("."));
                        string[] name = fileName.Split('_');
                        int arrayLength = name.Length;
                        switch (arrayLength)
                        {
                            case 1:
                                fundCode = name[0].Substring(prefixLength);//资产代码
                                break;

                            case 2:
                                fundCode = name[0].Substring(prefixLength);//资产代码
                                int.TryParse(name[1], out fileDate);//日期
                                break;
                            case 3:
                                fundCode = name[0].Substring(prefixLength);//资产代码
                                int.TryParse(name[2], out fileDate);//日期
                                break;
                        }
                        fullPaths.Add(new FileNameInfo { FundCode = fundCode, FilePath = fileTemp.FullName, FileDate = fileDate });
                    }
                }
                else                
                {
                    // Patterns ending in neither ".xls" nor ".csv", such as ".xlsx", keep every
                    // listed file, take the code from the first "_" part and do not set FileDate.
                    foreach (FileInfo file in fullNames)
                    {
                        fileName = file.Name.Remove(file.Name.LastIndexOf("."));
                        fundCode = fileName.Split('_')[0].Substring(prefixLength);//资产代码
                        fullPaths.Add(new FileNameInfo { FundCode = fundCode, FilePath = file.FullName });
                    }
                }
                return fullPaths;
            }
            /// <summary>
            /// Returns "" for a usable pattern, otherwise a single message with the tip prefix,
            /// which btnStart_Click joins with the others. The checks run in order: a backslash is
            /// present, the directory exists, the name holds a ".", the extension is .xls, .xlsx or
            /// .csv, and the name holds a "_" marking where the fund code ends.
            /// </summary>
            private string checkFilePath(string filePath)
            {
                //文件路径
                string name = filePath.ToLower();

                //返回信息
                string info = "";


                if (!name.Contains(@"\"))
                {
                    info = filePath + "不是一个正确的文件路径地址";
                    info = "提示：" + info;
                    return info;
                }
                string directoryPath = name.Substring(0, name.LastIndexOf(@"\"));
                string nameregex = name.Substring(name.LastIndexOf(@"\") + 1);

                if (!Directory.Exists(directoryPath))
                {
                    info = filePath + "文件的路径不存在";
                }
                else
                {
                    if (nameregex.Contains("old_"))
                    {
                        name = name.Replace("old_", "*");
                    }
                    // Without a "." below, LastIndexOf would return -1 and Substring would throw,
                    // so this case returns first and adds the prefix itself.
                    if (!nameregex.Contains("."))
                    {
                        info = filePath + "文件的类型不是Excel格式文件";
                        info = "提示：" + info;
                        return info;
                    }
                    // The extension is read from the lowercased path, so "D:\X\abc_.XLS" passes as
                    // ".xls".
                    if (name.Substring(name.LastIndexOf(".")) != ".xls" && name.Substring(name.LastIndexOf(".")) != ".xlsx" && name.Substring(name.LastIndexOf(".")) != ".csv")
                    {
                        info = filePath + "文件的类型不是Excel格式文件";
                    }
                    else if (!nameregex.Contains("_"))
                    {
                        info = filePath + "文件中未找到资产代码_(日期)";
                    }
                }

                if (info != "")
                {
                    info = "提示：" + info;
                }
                return info;
            }
            #endregion
        
            #region 结果显示的处理
            /// <summary>
            /// Opens the result dialog modally over the owning form and disposes it after it
            /// closes; ShowImportResult calls it before querying again.
            /// </summary>
            private void ShowResult(List<ImportConfirmResultEntity> result)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action<List<ImportConfirmResultEntity>>(this.ShowResult), result);
                    return;
                }
                var resultForm = new EntrustOrInsResult<ImportConfirmResultEntity>(result, "估值表导入", true);
                resultForm.Active = "完成";            //确定完成任务
                resultForm.Noun = "估值表";           //执行任务
                resultForm.Unit = "条";          //记录单位
                resultForm.SaveColumnOrder = false;

                resultForm.ShowDialog(this.FindForm());
                resultForm.Dispose();
            }
            #endregion

            /// <summary>
            /// 判断当前位置
            /// </summary>
            private void JudgePageValue()
            {
                // With no rows, all five paging buttons are disabled, but the two blocks after the
                // if/else then set first/previous and next/last again from the page position
                // alone, so only btnGo stays tied to the row count. For example, with no rows and
                // page 1 of 3, btnTop and btnUp stay disabled while btnBottom and btnDown end up
                // enabled.
                if (this._presenter.LocalData.Count == 0)
                {
                    this.btnTop.Enabled = false;
                    this.btnUp.Enabled = false;
                    this.btnBottom.Enabled = false;
                    this.btnDown.Enabled = false;
                    this.btnGo.Enabled = false;
                }
                else
                {
                    this.btnGo.Enabled = true;
                    if (this.numPages.Value <= 1)
                    {
                        this.btnTop.Enabled = false;
                        this.btnUp.Enabled = false;
                    }
                    else
                    {
                        this.btnTop.Enabled = true;
                        this.btnUp.Enabled = true;
                    }
        
                    if (this.numPages.Value >= this.numPages.Maximum)
                    {
                        this.btnBottom.Enabled = false;
                        this.btnDown.Enabled = false;
                    }
                    else
                    {
                        this.btnBottom.Enabled = true;
                        this.btnDown.Enabled = true;
                    }
                }
        
                if (this.numPages.Value <= 1)
                {
                    this.btnTop.Enabled = false;
                    this.btnUp.Enabled = false;
                }
                else
                {
                    this.btnTop.Enabled = true;
                    this.btnUp.Enabled = true;
                }
        
                if (this.numPages.Value >= this.numPages.Maximum)
                {
                    this.btnBottom.Enabled = false;
                    this.btnDown.Enabled = false;
                }
                else
                {
                    this.btnBottom.Enabled = true;
                    this.btnDown.Enabled = true;
                }
                
            }

            /// <summary>
            /// Disposes the components container, when there is one, before the base disposal.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Builds three docked areas: query and path input at the top, the data grid filling
            /// the middle and the paging bar at the bottom. It also wires the click and
            /// PluginClosing handlers. numPages starts with Maximum 1 until ResetViewStatus sets
            /// the page count.
            /// </summary>
            private void InitializeComponent()
            {
                this.pnlTop = new OPanel();
                this.cboFund = new MultiComboFund();
                this.btnSearch = new OFlatButtonH28();
                this.gzDate = new OLabelDateTimePicker();
                this.lblPath = new OLabel();
                this.slblPath = new OSeparateLabel();
                this.pboxPoint = new OPictureBox();
                this.pboxTip = new OPictureBox();
                this.slblBottom = new OSeparateLabel();
                this.memDirectory = new OMemoEdit();
                this.lblTextTip = new OLabel();
                this.oLabel1 = new OLabel();
                this.btnStart = new OFlatButtonH28();
                this.pnlBottom = new OPanel();
                this.pnlPages = new OPanel();
                this.btnGo = new OFlatButtonH28();
                this.oLabel3 = new OLabel();
                this.btnBottom2 = new OFlatButtonH28();
                this.btnBottom1 = new OFlatButtonH28();
                this.btnBottom = new OFlatButtonH28();
                this.btnDown = new OFlatButtonH28();
                this.btnTop = new OFlatButtonH28();
                this.btnUp = new OFlatButtonH28();
                this.numPages = new OLabelNumericEditor();
                this.oLabel2 = new OLabel();
                this.pnlData = new OPanel();
                this.gcData = new OGridControl();
                this.gvData = new OGridView();
                this.pnlTop.SuspendLayout();
                ((ISupportInitialize)(this.pboxPoint)).BeginInit();
                ((ISupportInitialize)(this.pboxTip)).BeginInit();
                this.pnlBottom.SuspendLayout();
                this.pnlPages.SuspendLayout();
                this.pnlData.SuspendLayout();
                ((ISupportInitialize)(this.gcData)).BeginInit();
                ((ISupportInitialize)(this.gvData)).BeginInit();
                this.SuspendLayout();

                this.pnlTop.BackColorStyle = PnlBackColorEnum.QueryArea;
                this.pnlTop.Controls.Add(this.cboFund);
                this.pnlTop.Controls.Add(this.btnSearch);
                this.pnlTop.Controls.Add(this.gzDate);
                this.pnlTop.Controls.Add(this.lblPath);
                this.pnlTop.Controls.Add(this.slblPath);
                this.pnlTop.Controls.Add(this.pboxPoint);
                this.pnlTop.Controls.Add(this.pboxTip);
                this.pnlTop.Controls.Add(this.slblBottom);
                this.pnlTop.Controls.Add(this.memDirectory);
                this.pnlTop.Controls.Add(this.lblTextTip);
                this.pnlTop.Controls.Add(this.oLabel1);
                this.pnlTop.Controls.Add(this.btnStart);
                this.pnlTop.Dock = DockStyle.Top;
                this.pnlTop.Location = new Point(0, 0);
                this.pnlTop.Name = "pnlTop";
                this.pnlTop.Size = new Size(1078, 102);
                this.pnlTop.TabIndex = 0;

                this.cboFund.BackColor = Color.Transparent;
                this.cboFund.CompanyID = null;
                this.cboFund.ErrorMessage = null;
                this.cboFund.Font = new Font("", 10F);
                this.cboFund.LabelText = "";
                this.cboFund.LabelWidth = 40;
                this.cboFund.Location = new Point(825, 63);
                this.cboFund.MarketLimit = "";
                this.cboFund.Name = "cboFund";
                this.cboFund.Size = new Size(176, 28);
                this.cboFund.TabIndex = 4;

                this.btnSearch.EButtonType = EButtonTypeH28.Query;
                this.btnSearch.Location = new Point(1007, 62);
                this.btnSearch.Name = "btnSearch";
                this.btnSearch.Size = new Size(50, 28);
                this.btnSearch.TabIndex = 15;
                this.btnSearch.Text = "查询";
                this.btnSearch.Click += new EventHandler(this.btnSearch_Click);

                this.gzDate.BackColor = Color.Transparent;
                this.gzDate.CustomFormat = "";
                this.gzDate.Font = new Font("", 10F);
                this.gzDate.Format = DateTimePickerFormat.Custom;
                this.gzDate.LabelText = "";
                this.gzDate.LoadTodayEachTime = false;
                this.gzDate.Location = new Point(637, 63);
                this.gzDate.Name = "gzDate";
                this.gzDate.NullValue = new DateTime?(new DateTime(2017, 1, 12, 0, 0, 0, 0));
                this.gzDate.Radius = 2;
                this.gzDate.Size = new Size(172, 28);
                this.gzDate.TabIndex = 3;
                this.gzDate.Value = new DateTime(2017, 1, 12, 0, 0, 0, 0);

                this.lblPath.Location = new Point(23, 45);
                this.lblPath.Name = "lblPath";
                this.lblPath.Size = new Size(53, 20);
                this.lblPath.TabIndex = 12;
                this.lblPath.Text = "";

                this.slblPath.Location = new Point(16, 46);
                this.slblPath.Name = "slblPath";
                this.slblPath.SeparateDirection = SeparateDirection.Vertical;
                this.slblPath.SeparateLine = OBorderColorStyle.Separator;
                this.slblPath.SeparateLine2 = OBorderColorStyle.Separator;
                this.slblPath.Size = new Size(1, 12);
                this.slblPath.TabIndex = 11;
                this.slblPath.UseBorderColorStyle = true;

                this.pboxPoint.BackColorStyle = PictureBoxBackColorStyle.Transparent;
                this.pboxPoint.BackgroundImageLayout = ImageLayout.Center;
                this.pboxPoint.ImageStyle = OSkinManager.ImageSetEnum.None;
                this.pboxPoint.Location = new Point(521, 39);
                this.pboxPoint.Name = "pboxPoint";
                this.pboxPoint.Size = new Size(16, 16);
                this.pboxPoint.TabIndex = 10;
                this.pboxPoint.TabStop = false;

                this.pboxTip.BackColorStyle = PictureBoxBackColorStyle.Transparent;
                this.pboxTip.BackgroundImageLayout = ImageLayout.Center;
                this.pboxTip.ImageStyle = OSkinManager.ImageSetEnum.None;
                this.pboxTip.Location = new Point(521, 17);
                this.pboxTip.Name = "pboxTip";
                this.pboxTip.Size = new Size(16, 16);
                this.pboxTip.TabIndex = 9;
                this.pboxTip.TabStop = false;

                this.slblBottom.Dock = DockStyle.Bottom;
                this.slblBottom.Location = new Point(0, 101);
                this.slblBottom.Name = "slblBottom";
                this.slblBottom.Size = new Size(1078, 1);
                this.slblBottom.TabIndex = 1;
                this.slblBottom.UseBorderColorStyle = true;

                this.memDirectory.AppearanceFont = new Font("", 9F);
                this.memDirectory.BackColorStyle = MedtBackColorEnum.Input;
                this.memDirectory.EditValue = "";
                this.memDirectory.Location = new Point(98, 11);
                this.memDirectory.MaxLength = 0;
                this.memDirectory.Name = "memDirectory";
                this.memDirectory.NewBorderStyle = BorderStyles.Simple;
                this.memDirectory.ReadOnly = false;
                this.memDirectory.ScrollBars = ScrollBars.Vertical;
                this.memDirectory.Size = new Size(407, 80);
                this.memDirectory.TabIndex = 1;
                this.memDirectory.UseBackColor = true;
                this.memDirectory.UseFont = false;
                this.memDirectory.UseForeColor = true;
                this.memDirectory.UseOptimizedRendering = true;

                this.lblTextTip.ForeColorStyle = LblForeColorEnum.Tip;
                this.lblTextTip.Location = new Point(541, 13);
                this.lblTextTip.Name = "lblTextTip";
                this.lblTextTip.Size = new Size(354, 16);
                this.lblTextTip.TabIndex = 6;
                this.lblTextTip.Text = "";

                this.oLabel1.ForeColorStyle = LblForeColorEnum.Tip;
                this.oLabel1.Location = new Point(541, 35);
                this.oLabel1.Name = "oLabel1";
                this.oLabel1.Size = new Size(318, 16);
                this.oLabel1.TabIndex = 2;
                this.oLabel1.Text = "";

                this.btnStart.EButtonType = EButtonTypeH28.Main;
                this.btnStart.Location = new Point(519, 64);
                this.btnStart.Name = "btnStart";
                this.btnStart.Size = new Size(76, 28);
                this.btnStart.TabIndex = 2;
                this.btnStart.Text = Resources.ValuationImportView_开始导入;
                this.btnStart.Click += new EventHandler(this.btnStart_Click);

                this.pnlBottom.Controls.Add(this.pnlPages);
                this.pnlBottom.Dock = DockStyle.Bottom;
                this.pnlBottom.Location = new Point(0, 424);
                this.pnlBottom.Name = "pnlBottom";
                this.pnlBottom.Size = new Size(1078, 49);
                this.pnlBottom.TabIndex = 2;

                this.pnlPages.Controls.Add(this.btnGo);
                this.pnlPages.Controls.Add(this.oLabel3);
                this.pnlPages.Controls.Add(this.btnBottom2);
                this.pnlPages.Controls.Add(this.btnBottom1);
                this.pnlPages.Controls.Add(this.btnBottom);
                this.pnlPages.Controls.Add(this.btnDown);
                this.pnlPages.Controls.Add(this.btnTop);
                this.pnlPages.Controls.Add(this.btnUp);
                this.pnlPages.Controls.Add(this.numPages);
                this.pnlPages.Location = new Point(465, 3);
                this.pnlPages.Name = "pnlPages";
                this.pnlPages.Size = new Size(494, 43);
                this.pnlPages.TabIndex = 0;

                this.btnGo.EButtonType = EButtonTypeH28.Normal;
                this.btnGo.Location = new Point(361, 8);
                this.btnGo.Name = "btnGo";
                this.btnGo.Size = new Size(50, 28);
                this.btnGo.TabIndex = 10;
                this.btnGo.Text = "跳转";
                this.btnGo.Click += new EventHandler(this.btnGo_Click);

                this.oLabel3.Location = new Point(403, 7);
                this.oLabel3.Name = "oLabel3";
                this.oLabel3.Size = new Size(82, 30);
                this.oLabel3.TabIndex = 9;
                this.oLabel3.Text = "";
                this.oLabel3.TextAlign = ContentAlignment.MiddleCenter;

                this.btnBottom2.EButtonType = EButtonTypeH28.Normal;
                this.btnBottom2.Enabled = false;
                this.btnBottom2.Location = new Point(305, 8);
                this.btnBottom2.Name = "btnBottom2";
                this.btnBottom2.RadioStyle = RadioStyle.Right;
                this.btnBottom2.Size = new Size(50, 28);
                this.btnBottom2.TabIndex = 8;
                this.btnBottom2.TabStop = false;
                this.btnBottom2.Text = "";

                this.btnBottom1.EButtonType = EButtonTypeH28.Normal;
                this.btnBottom1.Enabled = false;
                this.btnBottom1.Location = new Point(219, 8);
                this.btnBottom1.Name = "btnBottom1";
                this.btnBottom1.RadioStyle = RadioStyle.None;
                this.btnBottom1.Size = new Size(50, 28);
                this.btnBottom1.TabIndex = 7;
                this.btnBottom1.TabStop = false;
                this.btnBottom1.Text = "";

                this.btnBottom.EButtonType = EButtonTypeH28.Normal;
                this.btnBottom.Location = new Point(163, 8);
                this.btnBottom.Name = "btnBottom";
                this.btnBottom.RadioStyle = RadioStyle.Right;
                this.btnBottom.Size = new Size(50, 28);
                this.btnBottom.TabIndex = 8;
                this.btnBottom.Text = "尾页";
                this.btnBottom.Click += new EventHandler(this.btnBottom_Click);

                this.btnDown.EButtonType = EButtonTypeH28.Normal;
                this.btnDown.Location = new Point(113, 8);
                this.btnDown.Name = "btnDown";
                this.btnDown.RadioStyle = RadioStyle.None;
                this.btnDown.Size = new Size(50, 28);
                this.btnDown.TabIndex = 7;
                this.btnDown.Text = "下一页";
                this.btnDown.Click += new EventHandler(this.btnDown_Click);

                this.btnTop.EButtonType = EButtonTypeH28.Normal;
                this.btnTop.Location = new Point(15, 8);
                this.btnTop.Name = "btnTop";
                this.btnTop.Size = new Size(50, 28);
                this.btnTop.TabIndex = 5;
                this.btnTop.Text = "首页";
                this.btnTop.Click += new EventHandler(this.btnTop_Click);

                this.btnUp.EButtonType = EButtonTypeH28.Normal;
                this.btnUp.Location = new Point(63, 8);
                this.btnUp.Name = "btnUp";
                this.btnUp.RadioStyle = RadioStyle.None;
                this.btnUp.Size = new Size(50, 28);
                this.btnUp.TabIndex = 6;
                this.btnUp.Text = "上一页";
                this.btnUp.Click += new EventHandler(this.btnUp_Click);

                this.numPages.DataRangeType = NumericRangeType.Integer;
                this.numPages.Font = new Font("", 10F);
                this.numPages.LabelText = "";
                this.numPages.LabelUnitWidth = 25;
                this.numPages.LabelWidth = 0;
                this.numPages.Location = new Point(267, 8);
                this.numPages.MaxAllow = true;
                this.numPages.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
                this.numPages.Name = "numPages";
                this.numPages.Size = new Size(43, 28);
                this.numPages.TabIndex = 9;

                this.oLabel2.Anchor = AnchorStyles.None;
                this.oLabel2.AutoSize = true;
                this.oLabel2.Font = new Font("", 9F);
                this.oLabel2.ForeColorStyle = LblForeColorEnum.Tip;
                this.oLabel2.Location = new Point(428, 93);
                this.oLabel2.Margin = new Padding(0);
                this.oLabel2.Name = "oLabel2";
                this.oLabel2.Size = new Size(199, 15);
                this.oLabel2.TabIndex = 0;
                this.oLabel2.Text = "暂无数据";
                this.oLabel2.TextAlign = ContentAlignment.MiddleCenter;

                this.pnlData.Controls.Add(this.gcData);
                this.pnlData.Dock = DockStyle.Fill;
                this.pnlData.Location = new Point(0, 102);
                this.pnlData.Margin = new Padding(3, 2, 3, 2);
                this.pnlData.Name = "pnlData";
                this.pnlData.Size = new Size(1078, 322);
                this.pnlData.TabIndex = 3;

                this.gcData.Dock = DockStyle.Fill;
                this.gcData.EmbeddedNavigator.Margin = new Padding(3, 2, 3, 2);
                this.gcData.Location = new Point(0, 0);
                this.gcData.MainView = this.gvData;
                this.gcData.Name = "gcData";
                this.gcData.Size = new Size(1078, 322);
                this.gcData.TabIndex = 0;
                this.gcData.UseDisabledStatePainter = false;
                this.gcData.ViewCollection.AddRange(new BaseView[] { this.gvData });

                this.gvData.GridControl = this.gcData;
                this.gvData.Name = "gvData";
                this.gvData.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
                this.gvData.RefreshDataAction = null;

                this.AutoScaleDimensions = new SizeF(6F, 12F);
                this.AutoScaleMode = AutoScaleMode.Font;
                this.Controls.Add(this.pnlData);
                this.Controls.Add(this.pnlBottom);
                this.Controls.Add(this.pnlTop);
                this.Margin = new Padding(3, 2, 3, 2);
                this.Name = "ValuationImportView";
                this.Size = new Size(1078, 473);
                this.PluginClosing += new EventHandler(this.ValuationImportView_PluginClosing);
                this.pnlTop.ResumeLayout(false);
                ((ISupportInitialize)(this.pboxPoint)).EndInit();
                ((ISupportInitialize)(this.pboxTip)).EndInit();
                this.pnlBottom.ResumeLayout(false);
                this.pnlPages.ResumeLayout(false);
                this.pnlData.ResumeLayout(false);
                ((ISupportInitialize)(this.gcData)).EndInit();
                ((ISupportInitialize)(this.gvData)).EndInit();
                this.ResumeLayout(false);
            }
         }
}
