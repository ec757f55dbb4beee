namespace Gardetix.TeldaLor.Pcsw.View
{
    partial class SettingsCurrentView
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonRetrieve = new System.Windows.Forms.Button();
            this.labelSelect = new System.Windows.Forms.Label();
            this.listBoxNetworks = new System.Windows.Forms.ListBox();
            this.checkBoxAuto = new System.Windows.Forms.CheckBox();
            this.buttonSetOperator = new System.Windows.Forms.Button();
            this.labelCurrentNetworkTitle = new System.Windows.Forms.Label();
            this.labelCurrentNetwork = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonRetrieve
            // 
            this.buttonRetrieve.Location = new System.Drawing.Point(332, 200);
            this.buttonRetrieve.Name = "buttonRetrieve";
            this.buttonRetrieve.Size = new System.Drawing.Size(75, 23);
            this.buttonRetrieve.TabIndex = 1;
            this.buttonRetrieve.Text = "Retrieve";
            this.buttonRetrieve.UseVisualStyleBackColor = true;
            this.buttonRetrieve.Click += new System.EventHandler(this.ClickButtonRetrieve);
            this.buttonRetrieve.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelSelect
            // 
            this.labelSelect.AutoSize = true;
            this.labelSelect.BackColor = System.Drawing.Color.Transparent;
            this.labelSelect.Location = new System.Drawing.Point(12, 70);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.Size = new System.Drawing.Size(90, 13);
            this.labelSelect.TabIndex = 2;
            this.labelSelect.Text = "Select a network:";
            // 
            // listBoxNetworks
            // 
            this.listBoxNetworks.Location = new System.Drawing.Point(12, 86);
            this.listBoxNetworks.Name = "listBoxNetworks";
            this.listBoxNetworks.Size = new System.Drawing.Size(476, 108);
            this.listBoxNetworks.TabIndex = 3;
            this.listBoxNetworks.SelectedIndexChanged += new System.EventHandler(this.IndexChangedOperator);
            this.listBoxNetworks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // checkBoxAuto
            // 
            this.checkBoxAuto.AutoSize = true;
            this.checkBoxAuto.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAuto.Checked = true;
            this.checkBoxAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAuto.Location = new System.Drawing.Point(12, 229);
            this.checkBoxAuto.Name = "checkBoxAuto";
            this.checkBoxAuto.Size = new System.Drawing.Size(176, 17);
            this.checkBoxAuto.TabIndex = 4;
            this.checkBoxAuto.Text = "Automatically choose a network";
            this.checkBoxAuto.UseVisualStyleBackColor = false;
            this.checkBoxAuto.CheckedChanged += new System.EventHandler(this.CheckedChangedAuto);
            this.checkBoxAuto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // buttonSetOperator
            // 
            this.buttonSetOperator.Location = new System.Drawing.Point(413, 200);
            this.buttonSetOperator.Name = "buttonSetOperator";
            this.buttonSetOperator.Size = new System.Drawing.Size(75, 23);
            this.buttonSetOperator.TabIndex = 5;
            this.buttonSetOperator.Text = "Set";
            this.buttonSetOperator.UseVisualStyleBackColor = true;
            this.buttonSetOperator.Click += new System.EventHandler(this.ClickbuttonSetOperator);
            this.buttonSetOperator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelCurrentNetworkTitle
            // 
            this.labelCurrentNetworkTitle.AutoSize = true;
            this.labelCurrentNetworkTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelCurrentNetworkTitle.Location = new System.Drawing.Point(12, 38);
            this.labelCurrentNetworkTitle.Name = "labelCurrentNetworkTitle";
            this.labelCurrentNetworkTitle.Size = new System.Drawing.Size(84, 13);
            this.labelCurrentNetworkTitle.TabIndex = 6;
            this.labelCurrentNetworkTitle.Text = "Curent Network:";
            // 
            // labelCurrentNetwork
            // 
            this.labelCurrentNetwork.AutoSize = true;
            this.labelCurrentNetwork.BackColor = System.Drawing.Color.Transparent;
            this.labelCurrentNetwork.Location = new System.Drawing.Point(102, 38);
            this.labelCurrentNetwork.Name = "labelCurrentNetwork";
            this.labelCurrentNetwork.Size = new System.Drawing.Size(70, 13);
            this.labelCurrentNetwork.TabIndex = 7;
            this.labelCurrentNetwork.Text = "This Network";
            this.labelCurrentNetwork.UseMnemonic = false;
            // 
            // SettingsCurrentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.labelCurrentNetwork);
            this.Controls.Add(this.labelCurrentNetworkTitle);
            this.Controls.Add(this.listBoxNetworks);
            this.Controls.Add(this.labelSelect);
            this.Controls.Add(this.buttonSetOperator);
            this.Controls.Add(this.buttonRetrieve);
            this.Controls.Add(this.checkBoxAuto);
            this.Name = "SettingsCurrentView";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.Controls.SetChildIndex(this.checkBoxAuto, 0);
            this.Controls.SetChildIndex(this.buttonRetrieve, 0);
            this.Controls.SetChildIndex(this.buttonSetOperator, 0);
            this.Controls.SetChildIndex(this.labelSelect, 0);
            this.Controls.SetChildIndex(this.listBoxNetworks, 0);
            this.Controls.SetChildIndex(this.labelCurrentNetworkTitle, 0);
            this.Controls.SetChildIndex(this.labelCurrentNetwork, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonRetrieve;
        private System.Windows.Forms.Label labelSelect;
        private System.Windows.Forms.ListBox listBoxNetworks;
        private System.Windows.Forms.CheckBox checkBoxAuto;
        private System.Windows.Forms.Button buttonSetOperator;
        private System.Windows.Forms.Label labelCurrentNetworkTitle;
        private System.Windows.Forms.Label labelCurrentNetwork;
    }
}
