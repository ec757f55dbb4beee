namespace Gardetix.TeldaLor.Pcsw.View
{
    partial class AboutView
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
            this.buttonOk = new System.Windows.Forms.Button();
            this.pictureBoxCompanyLogo = new System.Windows.Forms.PictureBox();
            this.labelProgramVersionTitle = new System.Windows.Forms.Label();
            this.labelDriverVersionTitle = new System.Windows.Forms.Label();
            this.labelSerialNumberTitle = new System.Windows.Forms.Label();
            this.labelSubscriberIdTitle = new System.Windows.Forms.Label();
            this.labelIccidTitle = new System.Windows.Forms.Label();
            this.labelModemModelTitle = new System.Windows.Forms.Label();
            this.labelModemVersionTitle = new System.Windows.Forms.Label();
            this.labelProgramVersion = new System.Windows.Forms.Label();
            this.labelDriverVersion = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelSubscriberId = new System.Windows.Forms.Label();
            this.labelIccid = new System.Windows.Forms.Label();
            this.labelModemVersion = new System.Windows.Forms.Label();
            this.labelModemModel = new System.Windows.Forms.Label();
            this.linkLabelCompanyUrl = new System.Windows.Forms.LinkLabel();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.PanelBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompanyLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.labelCopyright);
            this.PanelBody.Controls.Add(this.linkLabelCompanyUrl);
            this.PanelBody.Controls.Add(this.labelModemModel);
            this.PanelBody.Controls.Add(this.labelModemVersion);
            this.PanelBody.Controls.Add(this.labelIccid);
            this.PanelBody.Controls.Add(this.labelSubscriberId);
            this.PanelBody.Controls.Add(this.labelSerialNumber);
            this.PanelBody.Controls.Add(this.labelDriverVersion);
            this.PanelBody.Controls.Add(this.labelProgramVersion);
            this.PanelBody.Controls.Add(this.labelModemVersionTitle);
            this.PanelBody.Controls.Add(this.labelModemModelTitle);
            this.PanelBody.Controls.Add(this.labelIccidTitle);
            this.PanelBody.Controls.Add(this.labelSubscriberIdTitle);
            this.PanelBody.Controls.Add(this.labelSerialNumberTitle);
            this.PanelBody.Controls.Add(this.labelDriverVersionTitle);
            this.PanelBody.Controls.Add(this.labelProgramVersionTitle);
            this.PanelBody.Controls.Add(this.pictureBoxCompanyLogo);
            this.PanelBody.Controls.Add(this.buttonOk);
            this.PanelBody.Size = new System.Drawing.Size(547, 302);
            this.PanelBody.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelBody_Paint);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOk.Location = new System.Drawing.Point(460, 269);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // pictureBoxCompanyLogo
            // 
            this.pictureBoxCompanyLogo.Image = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.Logo_HelpAbout_ZenteTra;
            this.pictureBoxCompanyLogo.Location = new System.Drawing.Point(93, 6);
            this.pictureBoxCompanyLogo.Name = "pictureBoxCompanyLogo";
            this.pictureBoxCompanyLogo.Size = new System.Drawing.Size(360, 85);
            this.pictureBoxCompanyLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxCompanyLogo.TabIndex = 4;
            this.pictureBoxCompanyLogo.TabStop = false;
            // 
            // labelProgramVersionTitle
            // 
            this.labelProgramVersionTitle.AutoSize = true;
            this.labelProgramVersionTitle.Location = new System.Drawing.Point(12, 111);
            this.labelProgramVersionTitle.Name = "labelProgramVersionTitle";
            this.labelProgramVersionTitle.Size = new System.Drawing.Size(87, 13);
            this.labelProgramVersionTitle.TabIndex = 5;
            this.labelProgramVersionTitle.Text = "Program Version:";
            // 
            // labelDriverVersionTitle
            // 
            this.labelDriverVersionTitle.AutoSize = true;
            this.labelDriverVersionTitle.Location = new System.Drawing.Point(12, 137);
            this.labelDriverVersionTitle.Name = "labelDriverVersionTitle";
            this.labelDriverVersionTitle.Size = new System.Drawing.Size(76, 13);
            this.labelDriverVersionTitle.TabIndex = 6;
            this.labelDriverVersionTitle.Text = "Driver Version:";
            // 
            // labelSerialNumberTitle
            // 
            this.labelSerialNumberTitle.AutoSize = true;
            this.labelSerialNumberTitle.Location = new System.Drawing.Point(12, 163);
            this.labelSerialNumberTitle.Name = "labelSerialNumberTitle";
            this.labelSerialNumberTitle.Size = new System.Drawing.Size(76, 13);
            this.labelSerialNumberTitle.TabIndex = 7;
            this.labelSerialNumberTitle.Text = "Serial Number:";
            // 
            // labelSubscriberIdTitle
            // 
            this.labelSubscriberIdTitle.AutoSize = true;
            this.labelSubscriberIdTitle.Location = new System.Drawing.Point(12, 189);
            this.labelSubscriberIdTitle.Name = "labelSubscriberIdTitle";
            this.labelSubscriberIdTitle.Size = new System.Drawing.Size(74, 13);
            this.labelSubscriberIdTitle.TabIndex = 8;
            this.labelSubscriberIdTitle.Text = "Subscriber ID:";
            // 
            // labelIccidTitle
            // 
            this.labelIccidTitle.AutoSize = true;
            this.labelIccidTitle.Location = new System.Drawing.Point(12, 215);
            this.labelIccidTitle.Name = "labelIccidTitle";
            this.labelIccidTitle.Size = new System.Drawing.Size(38, 13);
            this.labelIccidTitle.TabIndex = 9;
            this.labelIccidTitle.Text = "ICCID:";
            // 
            // labelModemModelTitle
            // 
            this.labelModemModelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelModemModelTitle.AutoSize = true;
            this.labelModemModelTitle.Location = new System.Drawing.Point(362, 111);
            this.labelModemModelTitle.Name = "labelModemModelTitle";
            this.labelModemModelTitle.Size = new System.Drawing.Size(77, 13);
            this.labelModemModelTitle.TabIndex = 10;
            this.labelModemModelTitle.Text = "Modem Model:";
            // 
            // labelModemVersionTitle
            // 
            this.labelModemVersionTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelModemVersionTitle.AutoSize = true;
            this.labelModemVersionTitle.Location = new System.Drawing.Point(362, 137);
            this.labelModemVersionTitle.Name = "labelModemVersionTitle";
            this.labelModemVersionTitle.Size = new System.Drawing.Size(83, 13);
            this.labelModemVersionTitle.TabIndex = 11;
            this.labelModemVersionTitle.Text = "Modem Version:";
            // 
            // labelProgramVersion
            // 
            this.labelProgramVersion.AutoSize = true;
            this.labelProgramVersion.Location = new System.Drawing.Point(185, 111);
            this.labelProgramVersion.Name = "labelProgramVersion";
            this.labelProgramVersion.Size = new System.Drawing.Size(0, 13);
            this.labelProgramVersion.TabIndex = 17;
            // 
            // labelDriverVersion
            // 
            this.labelDriverVersion.AutoSize = true;
            this.labelDriverVersion.Location = new System.Drawing.Point(185, 137);
            this.labelDriverVersion.Name = "labelDriverVersion";
            this.labelDriverVersion.Size = new System.Drawing.Size(0, 13);
            this.labelDriverVersion.TabIndex = 18;
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(185, 163);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(0, 13);
            this.labelSerialNumber.TabIndex = 19;
            // 
            // labelSubscriberId
            // 
            this.labelSubscriberId.AutoSize = true;
            this.labelSubscriberId.Location = new System.Drawing.Point(185, 189);
            this.labelSubscriberId.Name = "labelSubscriberId";
            this.labelSubscriberId.Size = new System.Drawing.Size(0, 13);
            this.labelSubscriberId.TabIndex = 20;
            // 
            // labelIccid
            // 
            this.labelIccid.AutoSize = true;
            this.labelIccid.Location = new System.Drawing.Point(185, 215);
            this.labelIccid.Name = "labelIccid";
            this.labelIccid.Size = new System.Drawing.Size(0, 13);
            this.labelIccid.TabIndex = 21;
            // 
            // labelModemVersion
            // 
            this.labelModemVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelModemVersion.AutoSize = true;
            this.labelModemVersion.Location = new System.Drawing.Point(472, 137);
            this.labelModemVersion.Name = "labelModemVersion";
            this.labelModemVersion.Size = new System.Drawing.Size(0, 13);
            this.labelModemVersion.TabIndex = 22;
            // 
            // labelModemModel
            // 
            this.labelModemModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelModemModel.AutoSize = true;
            this.labelModemModel.Location = new System.Drawing.Point(472, 111);
            this.labelModemModel.Name = "labelModemModel";
            this.labelModemModel.Size = new System.Drawing.Size(0, 13);
            this.labelModemModel.TabIndex = 23;
            // 
            // linkLabelCompanyUrl
            // 
            this.linkLabelCompanyUrl.AutoSize = true;
            this.linkLabelCompanyUrl.Location = new System.Drawing.Point(12, 274);
            this.linkLabelCompanyUrl.Name = "linkLabelCompanyUrl";
            this.linkLabelCompanyUrl.Size = new System.Drawing.Size(64, 13);
            this.linkLabelCompanyUrl.TabIndex = 24;
            this.linkLabelCompanyUrl.TabStop = true;
            this.linkLabelCompanyUrl.Text = "CompanyUrl";
            this.linkLabelCompanyUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCompanyUrl_LinkClicked);
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new System.Drawing.Point(12, 254);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(51, 13);
            this.labelCopyright.TabIndex = 25;
            this.labelCopyright.Text = "Copyright";
            // 
            // AboutView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 330);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "About Wireless Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AboutView_FormClosing);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompanyLogo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.PictureBox pictureBoxCompanyLogo;
        private System.Windows.Forms.Label labelDriverVersionTitle;
        private System.Windows.Forms.Label labelProgramVersionTitle;
        private System.Windows.Forms.Label labelSerialNumberTitle;
        private System.Windows.Forms.Label labelModemVersionTitle;
        private System.Windows.Forms.Label labelModemModelTitle;
        private System.Windows.Forms.Label labelIccidTitle;
        private System.Windows.Forms.Label labelSubscriberIdTitle;
        private System.Windows.Forms.Label labelProgramVersion;
        private System.Windows.Forms.Label labelIccid;
        private System.Windows.Forms.Label labelSubscriberId;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelDriverVersion;
        private System.Windows.Forms.Label labelModemModel;
        private System.Windows.Forms.Label labelModemVersion;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.LinkLabel linkLabelCompanyUrl;
    }
}
