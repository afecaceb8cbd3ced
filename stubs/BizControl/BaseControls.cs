// 替代品：客户端基础控件（O.BizControl.BaseControl、HSUCF.Controls）。真正的控件派生自 DevExpress，拿不到；
// 这里在 System.Windows.Forms 上实现本模块用到的成员，只由设计器设置的外观属性为普通属性。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using HSUCF.Controls;
using O.Common.Public;
using O.Common.Skin;

namespace HSUCF.Controls
{
    public enum RadioStyle
    {
        None,
        Left,
        Right
    }

    public enum LineType
    {
        SolidLine,
        DashLine
    }

    public enum SkinType
    {
        Default
    }

    public enum FontSizeType
    {
        Normal
    }
}

namespace HSUCF.OriginalConst
{
    public static class UiConst
    {
        /// <summary>
        /// 公司表格的图标列
        /// </summary>
        public const string CUST_COL_STATUS = "LogoImage";
    }
}

namespace O.BizCommon.Cache
{
    /// <summary>
    /// 菜单打开前需要的缓存
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MenuRequiredCacheAttribute : Attribute
    {
        public MenuRequiredCacheAttribute(string cacheName)
        {
        }
    }
}

namespace O.BizControl.BaseControl
{
    #region 外观枚举

    public enum PnlBackColorEnum { MainBackColor, QueryArea, Content }

    public enum PnlBorderColorEnum { None }

    public enum EButtonTypeH28 { Normal, Main, Query }

    public enum SeparateDirection { Horizontal, Vertical }

    public enum SeparateStyle { Solid, Dotted }

    public enum OBorderColorStyle { Separator }

    public enum PictureBoxBackColorStyle { Transparent }

    public enum MedtBackColorEnum { Input }

    public enum LblForeColorEnum { Normal, Tip }

    public enum NumericRangeType { Integer }

    public enum FlatButtonStyleEx { Normal, Highlight, Primary, Ok, Cancel }

    public enum OButtonStyle { Normal, Add }

    #endregion

    #region 窗体与容器

    /// <summary>
    /// 菜单：宿主打开、刷新（F5）、关闭
    /// </summary>
    public class OMenuBase : UserControl
    {
        public event EventHandler PluginClosing;

        public virtual void RefreshData()
        {
        }

        /// <summary>
        /// 宿主关闭菜单时调用
        /// </summary>
        public void OnPluginClosing(EventArgs e)
        {
            if (this.PluginClosing != null)
            {
                this.PluginClosing(this, e);
            }
        }
    }

    public class OUserControl : UserControl
    {
    }

    /// <summary>
    /// 对话框
    /// </summary>
    public class FlatForm : Form
    {
        public FlatForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }
    }

    public class OPanel : Panel
    {
        public PnlBackColorEnum BackColorStyle { get; set; }

        public PnlBorderColorEnum BorderColorStyle { get; set; }
    }

    public class ODevTabControl : DevExpress.XtraTab.XtraTabControl
    {
        public string TabControlName { get; set; }
    }

    #endregion

    #region 标签、按钮、分隔线

    public class OLabel : Label
    {
        private LblForeColorEnum _foreColorStyle;

        public LblForeColorEnum ForeColorStyle
        {
            get { return this._foreColorStyle; }
            set
            {
                this._foreColorStyle = value;
                this.ForeColor = value == LblForeColorEnum.Tip ? Color.Gray : SystemColors.ControlText;
            }
        }
    }

    public class OSeparateLabel : Label
    {
        public OSeparateLabel()
        {
            this.BackColor = Color.LightGray;
        }

        public SeparateDirection SeparateDirection { get; set; }

        public OBorderColorStyle SeparateLine { get; set; }

        public OBorderColorStyle SeparateLine2 { get; set; }

        public SeparateStyle SeparateStyle { get; set; }

        public bool UseBorderColorStyle { get; set; }
    }

    public class OLabelSeparatorLine : Label
    {
        public string LabelText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public bool IsLineVisible { get; set; }

        public int LabelInterval { get; set; }

        public int LineInterval { get; set; }

        public int LineLabelInterval { get; set; }

        public Size LineSize { get; set; }

        public LineType LineStyle { get; set; }

        public SkinType SkinType { get; set; }
    }

    public class OSplitter : Splitter
    {
        public OSkinManager.ColorSetEnum SplitColorStyle { get; set; }
    }

    public class OPictureBox : PictureBox
    {
        public PictureBoxBackColorStyle BackColorStyle { get; set; }

        public OSkinManager.ImageSetEnum ImageStyle { get; set; }
    }

    public class OFlatButton : Button
    {
        public FlatButtonStyleEx ButtonStyleEx { get; set; }

        public bool EnabledValidate { get; set; }

        public string ValidateGroup { get; set; }
    }

    public class OFlatButtonH28 : Button
    {
        public EButtonTypeH28 EButtonType { get; set; }

        public RadioStyle RadioStyle { get; set; }
    }

    /// <summary>
    /// 图标按钮：Add 样式显示“+”
    /// </summary>
    public class OButton : Button
    {
        private OButtonStyle _buttonStyle;

        public OButtonStyle ButtonStyle
        {
            get { return this._buttonStyle; }
            set
            {
                this._buttonStyle = value;
                this.Text = value == OButtonStyle.Add ? "+" : "";
            }
        }
    }

    #endregion

    #region 编辑框

    /// <summary>
    /// 多行文本框
    /// </summary>
    public class OMemoEdit : TextBox
    {
        public OMemoEdit()
        {
            this.Multiline = true;
        }

        public object EditValue
        {
            get { return this.Text; }
            set { this.Text = value == null ? "" : value.ToString(); }
        }

        public Font AppearanceFont
        {
            get { return this.Font; }
            set { this.Font = value; }
        }

        public MedtBackColorEnum BackColorStyle { get; set; }

        public BorderStyles NewBorderStyle { get; set; }

        public bool UseBackColor { get; set; }

        public bool UseFont { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseOptimizedRendering { get; set; }
    }

    /// <summary>
    /// 左边标签、中间编辑框、右边单位（有单位时才显示）的组合控件
    /// </summary>
    public class OLabelControl<TEditor> : UserControl where TEditor : Control, new()
    {
        protected readonly TEditor Editor = new TEditor();
        private readonly Label _label = new Label { Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleRight };
        protected readonly Label UnitLabel = new Label { Dock = DockStyle.Right, Width = 0, TextAlign = ContentAlignment.MiddleLeft, Visible = false };

        protected OLabelControl()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.Editor.Dock = DockStyle.Fill;
            this.Controls.Add(this.Editor);
            this.Controls.Add(this.UnitLabel);
            this.Controls.Add(this._label);
        }

        public string LabelText
        {
            get { return this._label.Text; }
            set { this._label.Text = value; }
        }

        public int LabelWidth
        {
            get { return this._label.Width; }
            set
            {
                this._label.AutoSize = false;
                this._label.Width = value;
            }
        }

        public int LabelUnitWidth
        {
            get { return this.UnitLabel.Width; }
            set { this.UnitLabel.Width = value; }
        }

        public string ErrorMessage { get; set; }
    }

    public class OLabelTextBox : OLabelControl<TextBox>
    {
        public string Value
        {
            get { return this.Editor.Text; }
            set { this.Editor.Text = value ?? ""; }
        }

        public char PasswordChar
        {
            get { return this.Editor.PasswordChar; }
            set { this.Editor.PasswordChar = value; }
        }

        public int MaxLength
        {
            get { return this.Editor.MaxLength; }
            set { this.Editor.MaxLength = value; }
        }
    }

    /// <summary>
    /// 搜索框：文字改变即 ValueChanged
    /// </summary>
    public class OSearchBox : OLabelControl<TextBox>
    {
        public OSearchBox()
        {
            this.Editor.TextChanged += (s, e) =>
            {
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, e);
                }
            };
        }

        public event EventHandler ValueChanged;

        public string Value
        {
            get { return this.Editor.Text; }
            set { this.Editor.Text = value ?? ""; }
        }

        public string EmptyTextTip { get; set; }
    }

    /// <summary>
    /// 下拉框：Items 为文字选项，或 DataSource 的对象（KeyName 为值，VisibleColumnNames 为显示）；
    /// Value 为选中项的值，未选为 ""
    /// </summary>
    public class OLabelComboBox : OLabelControl<ComboBox>
    {
        private IEnumerable _source = new object[0];
        private bool _allItemVisible;

        public OLabelComboBox()
        {
            this.Editor.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public string KeyName { get; set; }

        public string VisibleColumnNames { get; set; }

        public string AllItemCaption { get; set; }

        public string AllItemValue { get; set; } = "-1";

        public bool AllItemVisible
        {
            get { return this._allItemVisible; }
            set
            {
                this._allItemVisible = value;
                this.Fill();
            }
        }

        public string[] Items
        {
            set
            {
                this._source = value;
                this.Fill();
            }
        }

        public object DataSource
        {
            get { return this._source; }
            set
            {
                this._source = (IEnumerable)value ?? new object[0];
                this.Fill();
            }
        }

        public ComboBoxStyle DropDowStyle
        {
            get { return this.Editor.DropDownStyle; }
            set { this.Editor.DropDownStyle = value; }
        }

        public int MaxLength
        {
            get { return this.Editor.MaxLength; }
            set { this.Editor.MaxLength = value; }
        }

        public string Value
        {
            get
            {
                ComboItem item = this.Editor.SelectedItem as ComboItem;
                if (item != null)
                {
                    return item.Key;
                }
                return this.Editor.DropDownStyle == ComboBoxStyle.DropDownList ? "" : this.Editor.Text;
            }
            set
            {
                ComboItem item = this.Editor.Items.Cast<ComboItem>().FirstOrDefault(x => x.Key == value);
                this.Editor.SelectedItem = item;
                if (item == null && this.Editor.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    this.Editor.Text = value ?? "";
                }
            }
        }

        private void Fill()
        {
            this.Editor.Items.Clear();
            if (this._allItemVisible)
            {
                this.Editor.Items.Add(new ComboItem(this.AllItemValue, this.AllItemCaption));
            }
            foreach (object x in this._source)
            {
                this.Editor.Items.Add(x is string ? new ComboItem((string)x, (string)x) : new ComboItem(Read(x, this.KeyName), Read(x, this.VisibleColumnNames)));
            }
        }

        private static string Read(object x, string property)
        {
            object value = x.GetType().GetProperty(property).GetValue(x, null);
            return value == null ? "" : value.ToString();
        }

        private class ComboItem
        {
            public readonly string Key;
            private readonly string _text;

            public ComboItem(string key, string text)
            {
                this.Key = key;
                this._text = text;
            }

            public override string ToString()
            {
                return this._text;
            }
        }
    }

    /// <summary>
    /// 数字框：超出范围的值取边界
    /// </summary>
    public class OLabelNumericUpDown : OLabelControl<NumericUpDown>
    {
        public decimal Value
        {
            get { return this.Editor.Value; }
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // this stub clamps first; e.g. with Maximum 100, setting 150 stores 100.
            set { this.Editor.Value = Math.Max(this.Editor.Minimum, Math.Min(this.Editor.Maximum, value)); }
        }

        public decimal Minimum
        {
            get { return this.Editor.Minimum; }
            set { this.Editor.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return this.Editor.Maximum; }
            set { this.Editor.Maximum = value; }
        }

        public decimal Increment
        {
            get { return this.Editor.Increment; }
            set { this.Editor.Increment = value; }
        }

        public string NumericUpDownUnit
        {
            get { return this.UnitLabel.Text; }
            set
            {
                this.UnitLabel.Text = value;
                this.UnitLabel.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public FontSizeType FontSizeType { get; set; }
    }

    public class OLabelNumericEditor : OLabelNumericUpDown
    {
        public NumericRangeType DataRangeType { get; set; }

        public bool MaxAllow { get; set; }
    }

    /// <summary>
    /// 日期框：NullValue 在用户选日期前为 null，选后为所选日期；设为 null 即清空
    /// </summary>
    public class OLabelDateTimePicker : OLabelControl<DateTimePicker>
    {
        private DateTime? _nullValue;
        private bool _setting;

        public OLabelDateTimePicker()
        {
            this.Editor.Format = DateTimePickerFormat.Custom;
            this.Editor.ValueChanged += (s, e) => this.Pick();
            this.Editor.CloseUp += (s, e) => this.Pick();
            this.NullValue = null;
        }

        public DateTimeAppearance Appearance { get; } = new DateTimeAppearance();

        public DateTime Value
        {
            get { return this.Editor.Value; }
            set
            {
                this._setting = true;
                this.Editor.Value = value;
                this._setting = false;
            }
        }

        public DateTime? NullValue
        {
            get { return this._nullValue; }
            set
            {
                this._nullValue = value;
                // A WinForms DateTimePicker always holds a date, so here the empty state is only a
                // blank CustomFormat; Value still returns the last date while NullValue is null.
                this.Editor.CustomFormat = value.HasValue ? "yyyy-MM-dd" : " ";
            }
        }

        public string CustomFormat { get; set; }

        public DateTimePickerFormat Format { get; set; }

        public bool LoadTodayEachTime { get; set; }

        public int Radius { get; set; }

        private void Pick()
        {
            if (!this._setting)
            {
                this.NullValue = this.Editor.Value;
            }
        }

        public class DateTimeAppearance
        {
            public bool AllowNullValue { get; set; }
        }
    }

    #endregion

    /// <summary>
    /// 消息框。Reply 不为空时不弹框，改由它回答（测试用）
    /// </summary>
    public static class OMsgBoxUtility
    {
        public static Func<string, DialogResult> Reply { get; set; }

        public static void ShowException(IWin32Window owner, Exception exception)
        {
            ShowException(owner, exception, true);
        }

        public static void ShowException(IWin32Window owner, Exception exception, bool showDetail)
        {
            OException oException = exception as OException;
            Show(owner, exception.Message, oException == null ? "错误" : oException.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(IWin32Window owner, string text)
        {
            Show(owner, text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowTips(IWin32Window owner, string text)
        {
            ShowTips(owner, text, true);
        }

        public static void ShowTips(IWin32Window owner, string text, bool topMost)
        {
            Show(owner, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool ShowConfirmYesNo(IWin32Window owner, string text)
        {
            return Show(owner, text, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (Reply != null)
            {
                return Reply(text);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
