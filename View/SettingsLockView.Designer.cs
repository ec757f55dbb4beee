namespace Gardetix.TeldaLor.Pcsw.View
{
    partial class SettingsLockView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxPhoneLock = new System.Windows.Forms.GroupBox();
            this.radioButtonPhoneLockAuto = new System.Windows.Forms.RadioButton();
            this.labelConfirmNewLockCode = new System.Windows.Forms.Label();
            this.labelNewLockCode = new System.Windows.Forms.Label();
            this.labelCurrentLockCode = new System.Windows.Forms.Label();
            this.textBoxConfirmNewLockCode = new System.Windows.Forms.TextBox();
            this.textBoxNewLockCode = new System.Windows.Forms.TextBox();
            this.textBoxCurrentLockCode = new System.Windows.Forms.TextBox();
            this.buttonChangePhoneLockCode = new System.Windows.Forms.Button();
            this.radioButtonPhoneOff = new System.Windows.Forms.RadioButton();
            this.radioButtonPhoneOn = new System.Windows.Forms.RadioButton();
            this.groupBoxSimLock = new System.Windows.Forms.GroupBox();
            this.buttonChangePin = new System.Windows.Forms.Button();
            this.labelCurrentPin = new System.Windows.Forms.Label();
            this.radioButtonSimOff = new System.Windows.Forms.RadioButton();
            this.labelNewPinVerify = new System.Windows.Forms.Label();
            this.radioButtonSimOn = new System.Windows.Forms.RadioButton();
            this.textCurrentPin = new System.Windows.Forms.MaskedTextBox();
            this.labelNewPin = new System.Windows.Forms.Label();
            this.textNewPinVerify = new System.Windows.Forms.MaskedTextBox();
            this.textNewPin = new System.Windows.Forms.MaskedTextBox();
            this.groupBoxPhoneLock.SuspendLayout();
            this.groupBoxSimLock.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPhoneLock
            // 
            this.groupBoxPhoneLock.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPhoneLock.Controls.Add(this.radioButtonPhoneLockAuto);
            this.groupBoxPhoneLock.Controls.Add(this.labelConfirmNewLockCode);
            this.groupBoxPhoneLock.Controls.Add(this.labelNewLockCode);
            this.groupBoxPhoneLock.Controls.Add(this.labelCurrentLockCode);
            this.groupBoxPhoneLock.Controls.Add(this.textBoxConfirmNewLockCode);
            this.groupBoxPhoneLock.Controls.Add(this.textBoxNewLockCode);
            this.groupBoxPhoneLock.Controls.Add(this.textBoxCurrentLockCode);
            this.groupBoxPhoneLock.Controls.Add(this.buttonChangePhoneLockCode);
            this.groupBoxPhoneLock.Controls.Add(this.radioButtonPhoneOff);
            this.groupBoxPhoneLock.Controls.Add(this.radioButtonPhoneOn);
            this.groupBoxPhoneLock.Location = new System.Drawing.Point(12, 146);
            this.groupBoxPhoneLock.Name = "groupBoxPhoneLock";
            this.groupBoxPhoneLock.Size = new System.Drawing.Size(476, 119);
            this.groupBoxPhoneLock.TabIndex = 5;
            this.groupBoxPhoneLock.TabStop = false;
            this.groupBoxPhoneLock.Text = "Phone Lock";
            // 
            // radioButtonPhoneLockAuto
            // 
            this.radioButtonPhoneLockAuto.AutoSize = true;
            this.radioButtonPhoneLockAuto.Location = new System.Drawing.Point(6, 65);
            this.radioButtonPhoneLockAuto.Name = "radioButtonPhoneLockAuto";
            this.radioButtonPhoneLockAuto.Size = new System.Drawing.Size(47, 17);
            this.radioButtonPhoneLockAuto.TabIndex = 9;
            this.radioButtonPhoneLockAuto.TabStop = true;
            this.radioButtonPhoneLockAuto.Text = "Auto";
            this.radioButtonPhoneLockAuto.UseVisualStyleBackColor = true;
            this.radioButtonPhoneLockAuto.CheckedChanged += new System.EventHandler(this.radioButtonPhoneLockAuto_CheckedChanged);
            // 
            // labelConfirmNewLockCode
            // 
            this.labelConfirmNewLockCode.AutoSize = true;
            this.labelConfirmNewLockCode.Location = new System.Drawing.Point(203, 67);
            this.labelConfirmNewLockCode.Name = "labelConfirmNewLockCode";
            this.labelConfirmNewLockCode.Size = new System.Drawing.Size(125, 13);
            this.labelConfirmNewLockCode.TabIndex = 8;
            this.labelConfirmNewLockCode.Text = "Confirm New Lock Code:";
            // 
            // labelNewLockCode
            // 
            this.labelNewLockCode.AutoSize = true;
            this.labelNewLockCode.Location = new System.Drawing.Point(203, 42);
            this.labelNewLockCode.Name = "labelNewLockCode";
            this.labelNewLockCode.Size = new System.Drawing.Size(87, 13);
            this.labelNewLockCode.TabIndex = 7;
            this.labelNewLockCode.Text = "New Lock Code:";
            // 
            // labelCurrentLockCode
            // 
            this.labelCurrentLockCode.AutoSize = true;
            this.labelCurrentLockCode.Location = new System.Drawing.Point(203, 16);
            this.labelCurrentLockCode.Name = "labelCurrentLockCode";
            this.labelCurrentLockCode.Size = new System.Drawing.Size(99, 13);
            this.labelCurrentLockCode.TabIndex = 6;
            this.labelCurrentLockCode.Text = "Current Lock Code:";
            // 
            // textBoxConfirmNewLockCode
            // 
            this.textBoxConfirmNewLockCode.Location = new System.Drawing.Point(365, 67);
            this.textBoxConfirmNewLockCode.Name = "textBoxConfirmNewLockCode";
            this.textBoxConfirmNewLockCode.PasswordChar = '*';
            this.textBoxConfirmNewLockCode.Size = new System.Drawing.Size(105, 20);
            this.textBoxConfirmNewLockCode.TabIndex = 5;
            // 
            // textBoxNewLockCode
            // 
            this.textBoxNewLockCode.Location = new System.Drawing.Point(365, 42);
            this.textBoxNewLockCode.Name = "textBoxNewLockCode";
            this.textBoxNewLockCode.PasswordChar = '*';
            this.textBoxNewLockCode.Size = new System.Drawing.Size(105, 20);
            this.textBoxNewLockCode.TabIndex = 4;
            // 
            // textBoxCurrentLockCode
            // 
            this.textBoxCurrentLockCode.Location = new System.Drawing.Point(365, 16);
            this.textBoxCurrentLockCode.Name = "textBoxCurrentLockCode";
            this.textBoxCurrentLockCode.PasswordChar = '*';
            this.textBoxCurrentLockCode.Size = new System.Drawing.Size(105, 20);
            this.textBoxCurrentLockCode.TabIndex = 3;
            // 
            // buttonChangePhoneLockCode
            // 
            this.buttonChangePhoneLockCode.Enabled = false;
            this.buttonChangePhoneLockCode.Location = new System.Drawing.Point(6, 87);
            this.buttonChangePhoneLockCode.Name = "buttonChangePhoneLockCode";
            this.buttonChangePhoneLockCode.Size = new System.Drawing.Size(149, 23);
            this.buttonChangePhoneLockCode.TabIndex = 2;
            this.buttonChangePhoneLockCode.Text = "Change Phone Lock Code";
            this.buttonChangePhoneLockCode.UseVisualStyleBackColor = true;
            this.buttonChangePhoneLockCode.Click += new System.EventHandler(this.buttonChangePhoneLockCode_Click);
            this.buttonChangePhoneLockCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // radioButtonPhoneOff
            // 
            this.radioButtonPhoneOff.AutoSize = true;
            this.radioButtonPhoneOff.Location = new System.Drawing.Point(6, 42);
            this.radioButtonPhoneOff.Name = "radioButtonPhoneOff";
            this.radioButtonPhoneOff.Size = new System.Drawing.Size(39, 17);
            this.radioButtonPhoneOff.TabIndex = 1;
            this.radioButtonPhoneOff.Text = "Off";
            this.radioButtonPhoneOff.UseVisualStyleBackColor = true;
            this.radioButtonPhoneOff.CheckedChanged += new System.EventHandler(this.radioButtonPhoneOff_CheckedChanged);
            this.radioButtonPhoneOff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // radioButtonPhoneOn
            // 
            this.radioButtonPhoneOn.AutoSize = true;
            this.radioButtonPhoneOn.Checked = true;
            this.radioButtonPhoneOn.Location = new System.Drawing.Point(6, 19);
            this.radioButtonPhoneOn.Name = "radioButtonPhoneOn";
            this.radioButtonPhoneOn.Size = new System.Drawing.Size(39, 17);
            this.radioButtonPhoneOn.TabIndex = 0;
            this.radioButtonPhoneOn.TabStop = true;
            this.radioButtonPhoneOn.Text = "On";
            this.radioButtonPhoneOn.UseVisualStyleBackColor = true;
            this.radioButtonPhoneOn.CheckedChanged += new System.EventHandler(this.radioButtonPhoneOn_CheckedChanged);
            this.radioButtonPhoneOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // groupBoxSimLock
            // 
            this.groupBoxSimLock.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxSimLock.Controls.Add(this.buttonChangePin);
            this.groupBoxSimLock.Controls.Add(this.labelCurrentPin);
            this.groupBoxSimLock.Controls.Add(this.radioButtonSimOff);
            this.groupBoxSimLock.Controls.Add(this.labelNewPinVerify);
            this.groupBoxSimLock.Controls.Add(this.radioButtonSimOn);
            this.groupBoxSimLock.Controls.Add(this.textCurrentPin);
            this.groupBoxSimLock.Controls.Add(this.labelNewPin);
            this.groupBoxSimLock.Controls.Add(this.textNewPinVerify);
            this.groupBoxSimLock.Controls.Add(this.textNewPin);
            this.groupBoxSimLock.Location = new System.Drawing.Point(12, 38);
            this.groupBoxSimLock.Name = "groupBoxSimLock";
            this.groupBoxSimLock.Size = new System.Drawing.Size(476, 102);
            this.groupBoxSimLock.TabIndex = 6;
            this.groupBoxSimLock.TabStop = false;
            this.groupBoxSimLock.Text = "SIM Lock";
            this.groupBoxSimLock.Enter += new System.EventHandler(this.groupBoxSimLock_Enter);
            // 
            // buttonChangePin
            // 
            this.buttonChangePin.Location = new System.Drawing.Point(6, 68);
            this.buttonChangePin.Name = "buttonChangePin";
            this.buttonChangePin.Size = new System.Drawing.Size(125, 23);
            this.buttonChangePin.TabIndex = 3;
            this.buttonChangePin.Text = "Change PIN";
            this.buttonChangePin.UseVisualStyleBackColor = true;
            this.buttonChangePin.Click += new System.EventHandler(this.button1_Click);
            this.buttonChangePin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelCurrentPin
            // 
            this.labelCurrentPin.AutoSize = true;
            this.labelCurrentPin.Location = new System.Drawing.Point(200, 21);
            this.labelCurrentPin.Name = "labelCurrentPin";
            this.labelCurrentPin.Size = new System.Drawing.Size(65, 13);
            this.labelCurrentPin.TabIndex = 7;
            this.labelCurrentPin.Text = "Current PIN:";
            this.labelCurrentPin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelCurrentPin.Click += new System.EventHandler(this.labelCurrentPin_Click);
            // 
            // radioButtonSimOff
            // 
            this.radioButtonSimOff.AutoSize = true;
            this.radioButtonSimOff.Location = new System.Drawing.Point(6, 42);
            this.radioButtonSimOff.Name = "radioButtonSimOff";
            this.radioButtonSimOff.Size = new System.Drawing.Size(39, 17);
            this.radioButtonSimOff.TabIndex = 1;
            this.radioButtonSimOff.TabStop = true;
            this.radioButtonSimOff.Text = "Off";
            this.radioButtonSimOff.UseVisualStyleBackColor = true;
            this.radioButtonSimOff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelNewPinVerify
            // 
            this.labelNewPinVerify.AutoSize = true;
            this.labelNewPinVerify.Location = new System.Drawing.Point(200, 74);
            this.labelNewPinVerify.Name = "labelNewPinVerify";
            this.labelNewPinVerify.Size = new System.Drawing.Size(88, 13);
            this.labelNewPinVerify.TabIndex = 9;
            this.labelNewPinVerify.Text = "Confirm SIM PIN:";
            this.labelNewPinVerify.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButtonSimOn
            // 
            this.radioButtonSimOn.AutoSize = true;
            this.radioButtonSimOn.Location = new System.Drawing.Point(6, 19);
            this.radioButtonSimOn.Name = "radioButtonSimOn";
            this.radioButtonSimOn.Size = new System.Drawing.Size(39, 17);
            this.radioButtonSimOn.TabIndex = 0;
            this.radioButtonSimOn.TabStop = true;
            this.radioButtonSimOn.Text = "On";
            this.radioButtonSimOn.UseVisualStyleBackColor = true;
            this.radioButtonSimOn.CheckedChanged += new System.EventHandler(this.radioButtonSimOn_CheckedChanged);
            this.radioButtonSimOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // textCurrentPin
            // 
            this.textCurrentPin.Location = new System.Drawing.Point(412, 18);
            this.textCurrentPin.Name = "textCurrentPin";
            this.textCurrentPin.PasswordChar = '*';
            this.textCurrentPin.Size = new System.Drawing.Size(58, 20);
            this.textCurrentPin.TabIndex = 4;
            this.textCurrentPin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelNewPin
            // 
            this.labelNewPin.AutoSize = true;
            this.labelNewPin.Location = new System.Drawing.Point(200, 47);
            this.labelNewPin.Name = "labelNewPin";
            this.labelNewPin.Size = new System.Drawing.Size(75, 13);
            this.labelNewPin.TabIndex = 8;
            this.labelNewPin.Text = "New SIM PIN:";
            this.labelNewPin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textNewPinVerify
            // 
            this.textNewPinVerify.Location = new System.Drawing.Point(412, 70);
            this.textNewPinVerify.Name = "textNewPinVerify";
            this.textNewPinVerify.PasswordChar = '*';
            this.textNewPinVerify.Size = new System.Drawing.Size(58, 20);
            this.textNewPinVerify.TabIndex = 6;
            this.textNewPinVerify.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // textNewPin
            // 
            this.textNewPin.Location = new System.Drawing.Point(412, 44);
            this.textNewPin.Name = "textNewPin";
            this.textNewPin.PasswordChar = '*';
            this.textNewPin.Size = new System.Drawing.Size(58, 20);
            this.textNewPin.TabIndex = 5;
            this.textNewPin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // SettingsLockView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.groupBoxPhoneLock);
            this.Controls.Add(this.groupBoxSimLock);
            this.Name = "SettingsLockView";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.Controls.SetChildIndex(this.groupBoxSimLock, 0);
            this.Controls.SetChildIndex(this.groupBoxPhoneLock, 0);
            this.groupBoxPhoneLock.ResumeLayout(false);
            this.groupBoxPhoneLock.PerformLayout();
            this.groupBoxSimLock.ResumeLayout(false);
            this.groupBoxSimLock.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPhoneLock;
        private System.Windows.Forms.GroupBox groupBoxSimLock;
        private System.Windows.Forms.Button buttonChangePhoneLockCode;
        private System.Windows.Forms.RadioButton radioButtonPhoneOff;
        private System.Windows.Forms.RadioButton radioButtonPhoneOn;
        private System.Windows.Forms.Button buttonChangePin;
        private System.Windows.Forms.RadioButton radioButtonSimOff;
        private System.Windows.Forms.RadioButton radioButtonSimOn;
        private System.Windows.Forms.MaskedTextBox textNewPin;
        private System.Windows.Forms.MaskedTextBox textCurrentPin;
        private System.Windows.Forms.MaskedTextBox textNewPinVerify;
        private System.Windows.Forms.Label labelCurrentPin;
        private System.Windows.Forms.Label labelNewPinVerify;
        private System.Windows.Forms.Label labelNewPin;
        private System.Windows.Forms.Label labelNewLockCode;
        private System.Windows.Forms.Label labelCurrentLockCode;
        private System.Windows.Forms.TextBox textBoxConfirmNewLockCode;
        private System.Windows.Forms.TextBox textBoxNewLockCode;
        private System.Windows.Forms.TextBox textBoxCurrentLockCode;
        private System.Windows.Forms.Label labelConfirmNewLockCode;
        private System.Windows.Forms.RadioButton radioButtonPhoneLockAuto;
    }
}
