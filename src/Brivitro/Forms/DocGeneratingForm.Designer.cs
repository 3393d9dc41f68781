namespace Brivitro.Forms
{
    partial class DocGeneratingForm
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
            this.richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.saveSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // richEditControl
            // 
            this.richEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControl.Name = "richEditControl";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.saveSimpleButton);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(784, 36);
            // 
            // saveSimpleButton
            // 
            this.saveSimpleButton.Location = new System.Drawing.Point(6, 6);
            this.saveSimpleButton.Name = "saveSimpleButton";
            this.saveSimpleButton.Size = new System.Drawing.Size(90, 24);
            this.saveSimpleButton.Text = "Save as...";
            this.saveSimpleButton.Click += new System.EventHandler(this.saveSimpleButton_Click);
            // 
            // DocGeneratingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.richEditControl);
            this.Controls.Add(this.buttonsPanel);
            this.Name = "DocGeneratingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Documentation";
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraRichEdit.RichEditControl richEditControl;
        private System.Windows.Forms.Panel buttonsPanel;
        private DevExpress.XtraEditors.SimpleButton saveSimpleButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
