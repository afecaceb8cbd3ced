/*
 * Asks for a template name of up to 64 characters; when shown with ShowDialog, OK or Enter returns
 * DialogResult.OK, Cancel or Esc returns Cancel, and the caller presets and reads the text through
 * TemplateName.
 */
using System.Drawing;
using System.Windows.Forms;
using O.BizControl.BaseControl;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 新建模板、修改模板名称的对话框
    /// </summary>
    public class AddTemplateDialog : FlatForm
    {
        private OPanel pnlBtn;
        private OFlatButton btnCancel;
        private OFlatButton btnOK;
        private OLabelTextBox olbTemplateName;

        public AddTemplateDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName
        {
            get { return this.olbTemplateName.Value; }
            set { this.olbTemplateName.Value = value; }
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.pnlBtn = new OPanel();
            this.btnCancel = new OFlatButton();
            this.btnOK = new OFlatButton();
            this.olbTemplateName = new OLabelTextBox();
            this.pnlBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBtn
            // 
            this.pnlBtn.Controls.Add(this.btnCancel);
            this.pnlBtn.Controls.Add(this.btnOK);
            this.pnlBtn.Dock = DockStyle.Bottom;
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new Size(340, 45);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyleEx = FlatButtonStyleEx.Cancel;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(253, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 30);
            this.btnCancel.Text = "取消";
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyleEx = FlatButtonStyleEx.Ok;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(172, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 30);
            this.btnOK.Text = "确定";
            // 
            // olbTemplateName
            // 
            this.olbTemplateName.LabelText = "模板名称:";
            this.olbTemplateName.Location = new Point(20, 25);
            this.olbTemplateName.MaxLength = 64;
            this.olbTemplateName.Name = "olbTemplateName";
            this.olbTemplateName.Size = new Size(300, 28);
            // 
            // AddTemplateDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(340, 125);
            this.Controls.Add(this.olbTemplateName);
            this.Controls.Add(this.pnlBtn);
            this.Name = "AddTemplateDialog";
            this.Text = "新建模板";
            this.pnlBtn.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
