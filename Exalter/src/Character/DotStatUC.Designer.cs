namespace Exalter.Character
{
    partial class DotStatUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel dotPanel;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dotPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 24);
            this.label1.Text = "label1";
            // 
            // dotPanel
            // 
            this.dotPanel.Location = new System.Drawing.Point(0, 27);
            this.dotPanel.Name = "dotPanel";
            this.dotPanel.Size = new System.Drawing.Size(147, 22);
            // 
            // DotStatUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dotPanel);
            this.Controls.Add(this.label1);
            this.Name = "DotStatUC";
            this.Size = new System.Drawing.Size(147, 49);
            this.Tag = "";
            this.Click += new System.EventHandler(this.DotStatUC_Click);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
