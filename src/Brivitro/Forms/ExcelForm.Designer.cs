namespace Brivitro.Forms
{
    partial class ExcelForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.nodeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tablesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.viewsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.proceduresCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.functionsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.exportSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // nodeLabelControl
            // 
            this.nodeLabelControl.Location = new System.Drawing.Point(12, 12);
            this.nodeLabelControl.Name = "nodeLabelControl";
            this.nodeLabelControl.Size = new System.Drawing.Size(290, 20);
            // 
            // tablesCheckEdit
            // 
            this.tablesCheckEdit.Location = new System.Drawing.Point(12, 40);
            this.tablesCheckEdit.Name = "tablesCheckEdit";
            this.tablesCheckEdit.Properties.Caption = "Tables";
            this.tablesCheckEdit.Size = new System.Drawing.Size(140, 20);
            // 
            // viewsCheckEdit
            // 
            this.viewsCheckEdit.Location = new System.Drawing.Point(12, 64);
            this.viewsCheckEdit.Name = "viewsCheckEdit";
            this.viewsCheckEdit.Properties.Caption = "Views";
            this.viewsCheckEdit.Size = new System.Drawing.Size(140, 20);
            // 
            // proceduresCheckEdit
            // 
            this.proceduresCheckEdit.Location = new System.Drawing.Point(162, 40);
            this.proceduresCheckEdit.Name = "proceduresCheckEdit";
            this.proceduresCheckEdit.Properties.Caption = "Procedures";
            this.proceduresCheckEdit.Size = new System.Drawing.Size(140, 20);
            // 
            // functionsCheckEdit
            // 
            this.functionsCheckEdit.Location = new System.Drawing.Point(162, 64);
            this.functionsCheckEdit.Name = "functionsCheckEdit";
            this.functionsCheckEdit.Properties.Caption = "Functions";
            this.functionsCheckEdit.Size = new System.Drawing.Size(140, 20);
            // 
            // exportSimpleButton
            // 
            this.exportSimpleButton.Location = new System.Drawing.Point(146, 100);
            this.exportSimpleButton.Name = "exportSimpleButton";
            this.exportSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.exportSimpleButton.Text = "Export";
            this.exportSimpleButton.Click += new System.EventHandler(this.exportSimpleButton_Click);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Location = new System.Drawing.Point(227, 100);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.cancelSimpleButton.Text = "Cancel";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Excel files (.xlsx)|*.xlsx|Excel files (.xls)|*.xls";
            // 
            // ExcelForm
            // 
            this.AcceptButton = this.exportSimpleButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelSimpleButton;
            this.ClientSize = new System.Drawing.Size(314, 135);
            this.Controls.Add(this.nodeLabelControl);
            this.Controls.Add(this.tablesCheckEdit);
            this.Controls.Add(this.viewsCheckEdit);
            this.Controls.Add(this.proceduresCheckEdit);
            this.Controls.Add(this.functionsCheckEdit);
            this.Controls.Add(this.exportSimpleButton);
            this.Controls.Add(this.cancelSimpleButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExcelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export to Excel";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl nodeLabelControl;
        private DevExpress.XtraEditors.CheckEdit tablesCheckEdit;
        private DevExpress.XtraEditors.CheckEdit viewsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit proceduresCheckEdit;
        private DevExpress.XtraEditors.CheckEdit functionsCheckEdit;
        private DevExpress.XtraEditors.SimpleButton exportSimpleButton;
        private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
