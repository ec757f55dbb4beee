namespace Gardetix.TeldaLor.Pcsw.View
{
    public sealed partial class SettingsRadioView 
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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxRadioEnable = new System.Windows.Forms.CheckBox();
            this.comboBoxStartup = new System.Windows.Forms.ComboBox();
            this.comboBoxShutdown = new System.Windows.Forms.ComboBox();
            this.labelStartup = new System.Windows.Forms.Label();
            this.labelShutdown = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxRadioEnable
            // 
            this.checkBoxRadioEnable.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxRadioEnable.Location = new System.Drawing.Point(12, 38);
            this.checkBoxRadioEnable.Name = "checkBoxRadioEnable";
            this.checkBoxRadioEnable.Size = new System.Drawing.Size(476, 17);
            this.checkBoxRadioEnable.TabIndex = 5;
            this.checkBoxRadioEnable.Text = "Enable GSM radio immediately when card is inserted";
            this.checkBoxRadioEnable.UseVisualStyleBackColor = false;
            this.checkBoxRadioEnable.CheckedChanged += new System.EventHandler(this.ChangedRadioEnable);
            this.checkBoxRadioEnable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // comboBoxStartup
            // 
            this.comboBoxStartup.FormattingEnabled = true;
            this.comboBoxStartup.Items.AddRange(new object[] {
            "Turn GSM radio on",
            "Turn GSM radio off",
            "Leave Radio As Is"});
            this.comboBoxStartup.Location = new System.Drawing.Point(12, 97);
            this.comboBoxStartup.Name = "comboBoxStartup";
            this.comboBoxStartup.Size = new System.Drawing.Size(237, 21);
            this.comboBoxStartup.TabIndex = 6;
            this.comboBoxStartup.SelectedIndexChanged += new System.EventHandler(this.ChangedComboStartup);
            this.comboBoxStartup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // comboBoxShutdown
            // 
            this.comboBoxShutdown.FormattingEnabled = true;
            this.comboBoxShutdown.Items.AddRange(new object[] {
            "Turn radio off",
            "Leave radio as is"});
            this.comboBoxShutdown.Location = new System.Drawing.Point(12, 137);
            this.comboBoxShutdown.Name = "comboBoxShutdown";
            this.comboBoxShutdown.Size = new System.Drawing.Size(237, 21);
            this.comboBoxShutdown.TabIndex = 7;
            this.comboBoxShutdown.SelectedIndexChanged += new System.EventHandler(this.ChangedComboShutdown);
            this.comboBoxShutdown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelStartup
            // 
            this.labelStartup.AutoSize = true;
            this.labelStartup.BackColor = System.Drawing.Color.Transparent;
            this.labelStartup.Location = new System.Drawing.Point(12, 81);
            this.labelStartup.Name = "labelStartup";
            this.labelStartup.Size = new System.Drawing.Size(113, 13);
            this.labelStartup.TabIndex = 8;
            this.labelStartup.Text = "On application startup:";
            // 
            // labelShutdown
            // 
            this.labelShutdown.AutoSize = true;
            this.labelShutdown.BackColor = System.Drawing.Color.Transparent;
            this.labelShutdown.Location = new System.Drawing.Point(12, 121);
            this.labelShutdown.Name = "labelShutdown";
            this.labelShutdown.Size = new System.Drawing.Size(127, 13);
            this.labelShutdown.TabIndex = 9;
            this.labelShutdown.Text = "On application shutdown:";
            // 
            // SettingsRadioView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.checkBoxRadioEnable);
            this.Controls.Add(this.comboBoxStartup);
            this.Controls.Add(this.comboBoxShutdown);
            this.Controls.Add(this.labelStartup);
            this.Controls.Add(this.labelShutdown);
            this.Name = "SettingsRadioView";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.Controls.SetChildIndex(this.labelShutdown, 0);
            this.Controls.SetChildIndex(this.labelStartup, 0);
            this.Controls.SetChildIndex(this.comboBoxShutdown, 0);
            this.Controls.SetChildIndex(this.comboBoxStartup, 0);
            this.Controls.SetChildIndex(this.checkBoxRadioEnable, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.CheckBox checkBoxRadioEnable;
        private System.Windows.Forms.ComboBox comboBoxStartup;
        private System.Windows.Forms.ComboBox comboBoxShutdown;
        private System.Windows.Forms.Label labelStartup;
        private System.Windows.Forms.Label labelShutdown;
    }
}
