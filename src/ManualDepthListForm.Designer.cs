namespace WirelessDepthTracker
{
    partial class ManualDepthListForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualDepthListForm));
            this.lvManualDepth = new System.Windows.Forms.ListView();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chDepth = new System.Windows.Forms.ColumnHeader();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.buttonSaveCsv = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvManualDepth
            // 
            this.lvManualDepth.AutoArrange = false;
            this.lvManualDepth.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTime,
            this.chDepth});
            this.lvManualDepth.FullRowSelect = true;
            this.lvManualDepth.GridLines = true;
            this.lvManualDepth.Location = new System.Drawing.Point(12, 12);
            this.lvManualDepth.Name = "lvManualDepth";
            this.lvManualDepth.Size = new System.Drawing.Size(373, 353);
            this.lvManualDepth.TabIndex = 0;
            this.lvManualDepth.UseCompatibleStateImageBehavior = false;
            this.lvManualDepth.View = System.Windows.Forms.View.Details;
            this.lvManualDepth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvManualDepth_KeyDown);
            // 
            // chTime
            // 
            this.chTime.Text = "Time";
            this.chTime.Width = 169;
            // 
            // chDepth
            // 
            this.chDepth.Text = "Depth";
            this.chDepth.Width = 182;
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Location = new System.Drawing.Point(310, 384);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(75, 23);
            this.buttonClearAll.TabIndex = 1;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // buttonSaveCsv
            // 
            this.buttonSaveCsv.Location = new System.Drawing.Point(12, 384);
            this.buttonSaveCsv.Name = "buttonSaveCsv";
            this.buttonSaveCsv.Size = new System.Drawing.Size(98, 23);
            this.buttonSaveCsv.TabIndex = 2;
            this.buttonSaveCsv.Text = "Save to CSV...";
            this.buttonSaveCsv.UseVisualStyleBackColor = true;
            this.buttonSaveCsv.Click += new System.EventHandler(this.buttonSaveCsv_Click);
            // 
            // ManualDepthListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 428);
            this.ControlBox = false;
            this.Controls.Add(this.buttonSaveCsv);
            this.Controls.Add(this.buttonClearAll);
            this.Controls.Add(this.lvManualDepth);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManualDepthListForm";
            this.Text = "Manual Record List";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvManualDepth;
        private System.Windows.Forms.ColumnHeader chTime;
        private System.Windows.Forms.ColumnHeader chDepth;
        private System.Windows.Forms.Button buttonClearAll;
        private System.Windows.Forms.Button buttonSaveCsv;
    }
}
