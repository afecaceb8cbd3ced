using HSUCF.Controls;
using O.BizControl.BaseControl;

namespace O.Menu.Manage.ValuationImport
{
    partial class AddTemplateRelation
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private OPanel pnlBtn;
        private OFlatButton btnCancel;
        private OFlatButton btnOK;
        private OSeparateLabel oSeparateLabel1;
        private OLabelComboBox cboTemplateFund;
        private OPanel oPanel1;
        private OLabelTextBox olbFaimpDataSource;
        private OLabelComboBox olbDateFormat;
        private OLabelTextBox olbFilePassWord;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBtn = new O.BizControl.BaseControl.OPanel();
            this.btnCancel = new O.BizControl.BaseControl.OFlatButton();
            this.btnOK = new O.BizControl.BaseControl.OFlatButton();
            this.oSeparateLabel1 = new O.BizControl.BaseControl.OSeparateLabel();
            this.oPanel1 = new O.BizControl.BaseControl.OPanel();
            this.olbFilePassWord = new O.BizControl.BaseControl.OLabelTextBox();
            this.olbFaimpDataSource = new O.BizControl.BaseControl.OLabelTextBox();
            this.olbDateFormat = new O.BizControl.BaseControl.OLabelComboBox();
            this.cboTemplateFund = new O.BizControl.BaseControl.OLabelComboBox();
            this.pnlBtn.SuspendLayout();
            this.oPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBtn
            // 
            this.pnlBtn.Controls.Add(this.btnCancel);
            this.pnlBtn.Controls.Add(this.btnOK);
            this.pnlBtn.Controls.Add(this.oSeparateLabel1);
            this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtn.Location = new System.Drawing.Point(0, 215);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new System.Drawing.Size(400, 45);
            this.pnlBtn.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Cancel;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancel.Location = new System.Drawing.Point(313, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Ok;
            this.btnOK.EnabledValidate = true;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOK.Location = new System.Drawing.Point(232, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.ValidateGroup = "main";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // oSeparateLabel1
            // 
            this.oSeparateLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.oSeparateLabel1.Location = new System.Drawing.Point(0, 0);
            this.oSeparateLabel1.Name = "oSeparateLabel1";
            this.oSeparateLabel1.Size = new System.Drawing.Size(400, 1);
            this.oSeparateLabel1.TabIndex = 0;
            this.oSeparateLabel1.UseBorderColorStyle = true;
            // 
            // oPanel1
            // 
            this.oPanel1.Controls.Add(this.olbFilePassWord);
            this.oPanel1.Controls.Add(this.olbFaimpDataSource);
            this.oPanel1.Controls.Add(this.olbDateFormat);
            this.oPanel1.Controls.Add(this.cboTemplateFund);
            this.oPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oPanel1.Location = new System.Drawing.Point(0, 33);
            this.oPanel1.Name = "oPanel1";
            this.oPanel1.Size = new System.Drawing.Size(400, 182);
            this.oPanel1.TabIndex = 8;
            // 
            // olbFilePassWord
            // 
            this.olbFilePassWord.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.olbFilePassWord.LabelText = "文件密码:";
            this.olbFilePassWord.Location = new System.Drawing.Point(40, 127);
            this.olbFilePassWord.MaxLength = 32;
            this.olbFilePassWord.Name = "olbFilePassWord";
            this.olbFilePassWord.PasswordChar = '*';
            this.olbFilePassWord.Size = new System.Drawing.Size(334, 30);
            this.olbFilePassWord.TabIndex = 3;
            // 
            // olbFaimpDataSource
            // 
            this.olbFaimpDataSource.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.olbFaimpDataSource.LabelText = "文件存放位置:";
            this.olbFaimpDataSource.LabelWidth = 80;
            this.olbFaimpDataSource.Location = new System.Drawing.Point(29, 57);
            this.olbFaimpDataSource.MaxLength = 128;
            this.olbFaimpDataSource.Name = "olbFaimpDataSource";
            this.olbFaimpDataSource.Size = new System.Drawing.Size(345, 30);
            this.olbFaimpDataSource.TabIndex = 1;
            // 
            // olbDateFormat
            // 
            this.olbDateFormat.AllItemCaption = "";
            this.olbDateFormat.AllItemValue = "";
            this.olbDateFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.olbDateFormat.DropDowStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.olbDateFormat.ErrorMessage = null;
            this.olbDateFormat.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.olbDateFormat.LabelText = "文件日期格式:";
            this.olbDateFormat.LabelWidth = 90;
            this.olbDateFormat.Location = new System.Drawing.Point(19, 93);
            this.olbDateFormat.MaxLength = 128;
            this.olbDateFormat.Name = "olbDateFormat";
            this.olbDateFormat.Size = new System.Drawing.Size(355, 28);
            this.olbDateFormat.TabIndex = 2;
            // 
            // cboTemplateFund
            // 
            this.cboTemplateFund.AllItemCaption = "默认导入";
            this.cboTemplateFund.AllItemVisible = true;
            this.cboTemplateFund.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTemplateFund.ErrorMessage = null;
            this.cboTemplateFund.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cboTemplateFund.LabelText = "估值表:";
            this.cboTemplateFund.LabelWidth = 45;
            this.cboTemplateFund.Location = new System.Drawing.Point(63, 23);
            this.cboTemplateFund.Name = "cboTemplateFund";
            this.cboTemplateFund.Size = new System.Drawing.Size(311, 28);
            this.cboTemplateFund.TabIndex = 0;
            // 
            // AddTemplateRelation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 260);
            this.Controls.Add(this.oPanel1);
            this.Controls.Add(this.pnlBtn);
            this.Name = "AddTemplateRelation";
            this.Text = "匹配估值表";
            this.pnlBtn.ResumeLayout(false);
            this.oPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
