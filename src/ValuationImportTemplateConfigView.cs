/*
 * Hosts a two-tab menu view for valuation import templates, where each tab's panel is built only
 * when that tab is first selected. The constructor runs the designer setup and then, outside
 * design mode, makes the template-config tab visible unless the session operator's type is '2'.
 * The tab control's page-change handler creates the panels, and RefreshData passes a refresh on to
 * the panel on the selected tab. Both panel fields stay null until their tab is chosen, so every
 * use checks them first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using O.Common.GlobalContext;
using O.BizControl.BaseControl;
using O.BizCommon.Cache;
using O.Common.Public;

namespace O.Menu.Manage.ValuationImport
{
    [MenuRequiredCache("Market")]
    public class ValuationImportTemplateConfigView : OMenuBase
    {
        private SetTemplatePanel _setTemplatePanel;
        private TemplateConfigPanel _templateConfigPanel;

        public ValuationImportTemplateConfigView()
        {
            InitializeComponent();
            // The operator check reads the application session through GContext, so it runs only
            // outside design mode.
            if (!FormHelper.IsDesignMode())
            {
                if (GContext.Get<IAppSession>().OperatorInfo.OperatorType != '2')
                {
                    tabTemplateConfig.PageVisible = true;
                }
            }
        }

        /// <summary>
        /// Builds a tab's panel on its first selection only; on later selections the field is
        /// already set and nothing is added, so each tab holds at most one panel.
        /// </summary>
        private void ODevTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == tabSetTemplate)
            {
                if (this._setTemplatePanel == null)
                {
                    try
                    {
                        // Redraw is locked on the parent while the panel is created, docked and
                        // added, and the finally block unlocks it even if construction throws;
                        // with no parent, nothing is locked or unlocked.
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(this.Parent.Handle);
                        }
                        _setTemplatePanel = new SetTemplatePanel();
                        _setTemplatePanel.Dock = DockStyle.Fill;
                        this.tabSetTemplate.Controls.Add(_setTemplatePanel);
                    }
                    finally
                    {
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(IntPtr.Zero);
                        }
                    }
                }
            }
            else if (e.Page == tabTemplateConfig)
            {
                if (this._templateConfigPanel == null)
                {
                    try
                    {
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(this.Parent.Handle);
                        }
                        _templateConfigPanel = new TemplateConfigPanel();
                        _templateConfigPanel.Dock = DockStyle.Fill;
                        this.tabTemplateConfig.Controls.Add(_templateConfigPanel);
                    }
                    finally
                    {
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(IntPtr.Zero);
                        }
                    }
                }
            }
        }

        public override void RefreshData()
        {
            base.RefreshData();

            // Only the panel on the selected tab is refreshed, and a tab whose panel has not been
            // built yet is skipped.
            if (this.tcTemplate.SelectedTabPage == this.tabTemplateConfig && this._templateConfigPanel != null)
            {
                _templateConfigPanel.RefreshData();
            }
            else if (this.tcTemplate.SelectedTabPage == this.tabSetTemplate && this._setTemplatePanel != null)
            {
                _setTemplatePanel.RefreshData();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// A window handle turns off drawing for that window, and the handlers pass IntPtr.Zero to
        /// turn drawing back on.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock); // 解决闪烁问题

        private System.ComponentModel.IContainer components;
        private ODevTabControl tcTemplate;
        private DevExpress.XtraTab.XtraTabPage tabSetTemplate;
        private DevExpress.XtraTab.XtraTabPage tabTemplateConfig;

        private void InitializeComponent()
        {
            this.tcTemplate = new ODevTabControl();
            this.tabTemplateConfig = new DevExpress.XtraTab.XtraTabPage();
            this.tabSetTemplate = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.tcTemplate)).BeginInit();
            this.tcTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcTemplate
            // 
            this.tcTemplate.Cursor = System.Windows.Forms.Cursors.Default;
            this.tcTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTemplate.Location = new System.Drawing.Point(0, 0);
            this.tcTemplate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tcTemplate.Name = "tcTemplate";
            this.tcTemplate.SelectedTabPage = this.tabTemplateConfig;
            this.tcTemplate.Size = new System.Drawing.Size(1117, 535);
            this.tcTemplate.TabControlName = "Manage.ValuationImport";
            this.tcTemplate.TabIndex = 0;
            this.tcTemplate.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabTemplateConfig,
            this.tabSetTemplate});
            this.tcTemplate.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.ODevTabControl1_SelectedPageChanged);
            // 
            // tabTemplateConfig
            // 
            this.tabTemplateConfig.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabTemplateConfig.Name = "tabTemplateConfig";
            this.tabTemplateConfig.Size = new System.Drawing.Size(1117, 498);
            this.tabTemplateConfig.Text = "模板配置";
            // 
            // tabSetTemplate
            // 
            this.tabSetTemplate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabSetTemplate.Name = "tabSetTemplate";
            this.tabSetTemplate.Size = new System.Drawing.Size(1117, 498);
            this.tabSetTemplate.Text = "设置模板";
            // 
            // ValuationImportTemplateConfigView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcTemplate);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ValuationImportTemplateConfigView";
            this.Size = new System.Drawing.Size(1117, 535);
            ((System.ComponentModel.ISupportInitialize)(this.tcTemplate)).EndInit();
            this.tcTemplate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
