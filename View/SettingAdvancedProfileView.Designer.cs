namespace Gardetix.TeldaLor.Pcsw.View
{
    partial class SettingAdvancedProfileView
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControlAdvanced = new System.Windows.Forms.TabControl();
            this.tabPageDns = new System.Windows.Forms.TabPage();
            this.radioButtonUseFollowingDns = new System.Windows.Forms.RadioButton();
            this.groupBoxDns = new System.Windows.Forms.GroupBox();
            this.textBoxDns11 = new System.Windows.Forms.TextBox();
            this.labelDNS = new System.Windows.Forms.Label();
            this.textBoxDns24 = new System.Windows.Forms.TextBox();
            this.labelSecDNS = new System.Windows.Forms.Label();
            this.textBoxDns14 = new System.Windows.Forms.TextBox();
            this.labelPrimaryDnsSeparator2 = new System.Windows.Forms.Label();
            this.labelSecondaryDnsSeparator3 = new System.Windows.Forms.Label();
            this.labelPrimaryDnsSeparator1 = new System.Windows.Forms.Label();
            this.labelPrimaryDnsSeparator3 = new System.Windows.Forms.Label();
            this.textBoxDns21 = new System.Windows.Forms.TextBox();
            this.textBoxDns12 = new System.Windows.Forms.TextBox();
            this.textBoxDns22 = new System.Windows.Forms.TextBox();
            this.textBoxDns13 = new System.Windows.Forms.TextBox();
            this.textBoxDns23 = new System.Windows.Forms.TextBox();
            this.labelSecondaryDnsSeparator2 = new System.Windows.Forms.Label();
            this.labelSecondaryDnsSeparator1 = new System.Windows.Forms.Label();
            this.labelDnsCaption = new System.Windows.Forms.Label();
            this.radioButtonObtainDnsAutomatically = new System.Windows.Forms.RadioButton();
            this.tabPageIp = new System.Windows.Forms.TabPage();
            this.radioButtonUseFollowingIpAddress = new System.Windows.Forms.RadioButton();
            this.groupBoxIp = new System.Windows.Forms.GroupBox();
            this.textBoxIp1 = new System.Windows.Forms.TextBox();
            this.labelIpAddress = new System.Windows.Forms.Label();
            this.textBoxIp4 = new System.Windows.Forms.TextBox();
            this.labelIpAddressSeparator2 = new System.Windows.Forms.Label();
            this.labelIpAddressSeparator3 = new System.Windows.Forms.Label();
            this.labelIpAddressSeparator1 = new System.Windows.Forms.Label();
            this.textBoxIp3 = new System.Windows.Forms.TextBox();
            this.textBoxIp2 = new System.Windows.Forms.TextBox();
            this.labelIpCaption = new System.Windows.Forms.Label();
            this.radioButtonObtainIpAutomatically = new System.Windows.Forms.RadioButton();
            this.tabPageQOS = new System.Windows.Forms.TabPage();
            this.labelQosCaption = new System.Windows.Forms.Label();
            this.groupBoxConnectionMode = new System.Windows.Forms.GroupBox();
            this.checkBoxTransparentMode = new System.Windows.Forms.CheckBox();
            this.radioButtonIsdnV120 = new System.Windows.Forms.RadioButton();
            this.radioButtonIsdnV110 = new System.Windows.Forms.RadioButton();
            this.radioButtonAnalog = new System.Windows.Forms.RadioButton();
            this.comboBoxPreferrencConnecitonSpeed = new System.Windows.Forms.ComboBox();
            this.labelPreferredConnectionSpeed = new System.Windows.Forms.Label();
            this.tabPageCompression = new System.Windows.Forms.TabPage();
            this.checkBoxEnableHeaderCompression = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableDataCompression = new System.Windows.Forms.CheckBox();
            this.tabPageAuthentication = new System.Windows.Forms.TabPage();
            this.checkBoxAuthenticationNone = new System.Windows.Forms.CheckBox();
            this.checkBoxAuthenticationMSCHAPv2 = new System.Windows.Forms.CheckBox();
            this.checkBoxAuthenticationMSCHAP = new System.Windows.Forms.CheckBox();
            this.checkBoxAuthenticationCHAP = new System.Windows.Forms.CheckBox();
            this.checkBoxAuthenticationPAP = new System.Windows.Forms.CheckBox();
            this.labelAuthenticationCaption = new System.Windows.Forms.Label();
            this.PanelBody.SuspendLayout();
            this.tabControlAdvanced.SuspendLayout();
            this.tabPageDns.SuspendLayout();
            this.groupBoxDns.SuspendLayout();
            this.tabPageIp.SuspendLayout();
            this.groupBoxIp.SuspendLayout();
            this.tabPageQOS.SuspendLayout();
            this.groupBoxConnectionMode.SuspendLayout();
            this.tabPageCompression.SuspendLayout();
            this.tabPageAuthentication.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.tabControlAdvanced);
            this.PanelBody.Controls.Add(this.buttonCancel);
            this.PanelBody.Controls.Add(this.buttonOK);
            this.PanelBody.Size = new System.Drawing.Size(540, 313);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(377, 278);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(458, 278);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabControlAdvanced
            // 
            this.tabControlAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlAdvanced.Controls.Add(this.tabPageDns);
            this.tabControlAdvanced.Controls.Add(this.tabPageIp);
            this.tabControlAdvanced.Controls.Add(this.tabPageQOS);
            this.tabControlAdvanced.Controls.Add(this.tabPageCompression);
            this.tabControlAdvanced.Controls.Add(this.tabPageAuthentication);
            this.tabControlAdvanced.Location = new System.Drawing.Point(3, 6);
            this.tabControlAdvanced.Name = "tabControlAdvanced";
            this.tabControlAdvanced.SelectedIndex = 0;
            this.tabControlAdvanced.Size = new System.Drawing.Size(534, 265);
            this.tabControlAdvanced.TabIndex = 5;
            // 
            // tabPageDns
            // 
            this.tabPageDns.BackgroundImage = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.background2;
            this.tabPageDns.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPageDns.Controls.Add(this.radioButtonUseFollowingDns);
            this.tabPageDns.Controls.Add(this.groupBoxDns);
            this.tabPageDns.Controls.Add(this.labelDnsCaption);
            this.tabPageDns.Controls.Add(this.radioButtonObtainDnsAutomatically);
            this.tabPageDns.Location = new System.Drawing.Point(4, 22);
            this.tabPageDns.Name = "tabPageDns";
            this.tabPageDns.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDns.Size = new System.Drawing.Size(526, 239);
            this.tabPageDns.TabIndex = 0;
            this.tabPageDns.Text = "DNS Settings";
            this.tabPageDns.UseVisualStyleBackColor = true;
            // 
            // radioButtonUseFollowingDns
            // 
            this.radioButtonUseFollowingDns.AutoSize = true;
            this.radioButtonUseFollowingDns.Location = new System.Drawing.Point(9, 115);
            this.radioButtonUseFollowingDns.Name = "radioButtonUseFollowingDns";
            this.radioButtonUseFollowingDns.Size = new System.Drawing.Size(207, 17);
            this.radioButtonUseFollowingDns.TabIndex = 1;
            this.radioButtonUseFollowingDns.Text = "Use the following DNS server address:";
            this.radioButtonUseFollowingDns.UseVisualStyleBackColor = true;
            this.radioButtonUseFollowingDns.CheckedChanged += new System.EventHandler(this.radioButtonUseFollowingDns_CheckedChanged);
            // 
            // groupBoxDns
            // 
            this.groupBoxDns.Controls.Add(this.textBoxDns11);
            this.groupBoxDns.Controls.Add(this.labelDNS);
            this.groupBoxDns.Controls.Add(this.textBoxDns24);
            this.groupBoxDns.Controls.Add(this.labelSecDNS);
            this.groupBoxDns.Controls.Add(this.textBoxDns14);
            this.groupBoxDns.Controls.Add(this.labelPrimaryDnsSeparator2);
            this.groupBoxDns.Controls.Add(this.labelSecondaryDnsSeparator3);
            this.groupBoxDns.Controls.Add(this.labelPrimaryDnsSeparator1);
            this.groupBoxDns.Controls.Add(this.labelPrimaryDnsSeparator3);
            this.groupBoxDns.Controls.Add(this.textBoxDns21);
            this.groupBoxDns.Controls.Add(this.textBoxDns12);
            this.groupBoxDns.Controls.Add(this.textBoxDns22);
            this.groupBoxDns.Controls.Add(this.textBoxDns13);
            this.groupBoxDns.Controls.Add(this.textBoxDns23);
            this.groupBoxDns.Controls.Add(this.labelSecondaryDnsSeparator2);
            this.groupBoxDns.Controls.Add(this.labelSecondaryDnsSeparator1);
            this.groupBoxDns.Location = new System.Drawing.Point(3, 119);
            this.groupBoxDns.Name = "groupBoxDns";
            this.groupBoxDns.Size = new System.Drawing.Size(385, 76);
            this.groupBoxDns.TabIndex = 38;
            this.groupBoxDns.TabStop = false;
            // 
            // textBoxDns11
            // 
            this.textBoxDns11.Location = new System.Drawing.Point(172, 19);
            this.textBoxDns11.MaxLength = 3;
            this.textBoxDns11.Name = "textBoxDns11";
            this.textBoxDns11.Size = new System.Drawing.Size(36, 20);
            this.textBoxDns11.TabIndex = 2;
            this.textBoxDns11.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxDns11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxDns11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // labelDNS
            // 
            this.labelDNS.AutoSize = true;
            this.labelDNS.Location = new System.Drawing.Point(7, 22);
            this.labelDNS.Name = "labelDNS";
            this.labelDNS.Size = new System.Drawing.Size(67, 13);
            this.labelDNS.TabIndex = 22;
            this.labelDNS.Text = "Primary DNS";
            // 
            // textBoxDns24
            // 
            this.textBoxDns24.Location = new System.Drawing.Point(334, 45);
            this.textBoxDns24.MaxLength = 3;
            this.textBoxDns24.Name = "textBoxDns24";
            this.textBoxDns24.Size = new System.Drawing.Size(36, 20);
            this.textBoxDns24.TabIndex = 9;
            this.textBoxDns24.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxDns24.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxDns24.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // labelSecDNS
            // 
            this.labelSecDNS.AutoSize = true;
            this.labelSecDNS.Location = new System.Drawing.Point(7, 48);
            this.labelSecDNS.Name = "labelSecDNS";
            this.labelSecDNS.Size = new System.Drawing.Size(84, 13);
            this.labelSecDNS.TabIndex = 23;
            this.labelSecDNS.Text = "Secondary DNS";
            // 
            // textBoxDns14
            // 
            this.textBoxDns14.Location = new System.Drawing.Point(334, 19);
            this.textBoxDns14.MaxLength = 3;
            this.textBoxDns14.Name = "textBoxDns14";
            this.textBoxDns14.Size = new System.Drawing.Size(36, 20);
            this.textBoxDns14.TabIndex = 5;
            this.textBoxDns14.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxDns14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxDns14.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // labelPrimaryDnsSeparator2
            // 
            this.labelPrimaryDnsSeparator2.AutoSize = true;
            this.labelPrimaryDnsSeparator2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrimaryDnsSeparator2.Location = new System.Drawing.Point(266, 24);
            this.labelPrimaryDnsSeparator2.Name = "labelPrimaryDnsSeparator2";
            this.labelPrimaryDnsSeparator2.Size = new System.Drawing.Size(11, 13);
            this.labelPrimaryDnsSeparator2.TabIndex = 25;
            this.labelPrimaryDnsSeparator2.Text = ".";
            // 
            // labelSecondaryDnsSeparator3
            // 
            this.labelSecondaryDnsSeparator3.AutoSize = true;
            this.labelSecondaryDnsSeparator3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSecondaryDnsSeparator3.Location = new System.Drawing.Point(319, 50);
            this.labelSecondaryDnsSeparator3.Name = "labelSecondaryDnsSeparator3";
            this.labelSecondaryDnsSeparator3.Size = new System.Drawing.Size(11, 13);
            this.labelSecondaryDnsSeparator3.TabIndex = 37;
            this.labelSecondaryDnsSeparator3.Text = ".";
            // 
            // labelPrimaryDnsSeparator1
            // 
            this.labelPrimaryDnsSeparator1.AutoSize = true;
            this.labelPrimaryDnsSeparator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrimaryDnsSeparator1.Location = new System.Drawing.Point(211, 24);
            this.labelPrimaryDnsSeparator1.Name = "labelPrimaryDnsSeparator1";
            this.labelPrimaryDnsSeparator1.Size = new System.Drawing.Size(11, 13);
            this.labelPrimaryDnsSeparator1.TabIndex = 26;
            this.labelPrimaryDnsSeparator1.Text = ".";
            // 
            // labelPrimaryDnsSeparator3
            // 
            this.labelPrimaryDnsSeparator3.AutoSize = true;
            this.labelPrimaryDnsSeparator3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrimaryDnsSeparator3.Location = new System.Drawing.Point(319, 25);
            this.labelPrimaryDnsSeparator3.Name = "labelPrimaryDnsSeparator3";
            this.labelPrimaryDnsSeparator3.Size = new System.Drawing.Size(11, 13);
            this.labelPrimaryDnsSeparator3.TabIndex = 36;
            this.labelPrimaryDnsSeparator3.Text = ".";
            // 
            // textBoxDns21
            // 
            this.textBoxDns21.Location = new System.Drawing.Point(172, 45);
            this.textBoxDns21.MaxLength = 3;
            this.textBoxDns21.Name = "textBoxDns21";
            this.textBoxDns21.Size = new System.Drawing.Size(36, 20);
            this.textBoxDns21.TabIndex = 6;
            this.textBoxDns21.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxDns21.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxDns21.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // textBoxDns12
            // 
            this.textBoxDns12.Location = new System.Drawing.Point(226, 19);
            this.textBoxDns12.MaxLength = 3;
            this.textBoxDns12.Name = "textBoxDns12";
            this.textBoxDns12.Size = new System.Drawing.Size(36, 20);
            this.textBoxDns12.TabIndex = 3;
            this.textBoxDns12.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxDns12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxDns12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // textBoxDns22
            // 
            this.textBoxDns22.Location = new System.Drawing.Point(226, 45);
            this.textBoxDns22.MaxLength = 3;
            this.textBoxDns22.Name = "textBoxDns22";
            this.textBoxDns22.Size = new System.Drawing.Size(36, 20);
            this.textBoxDns22.TabIndex = 7;
            this.textBoxDns22.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxDns22.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxDns22.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // textBoxDns13
            // 
            this.textBoxDns13.Location = new System.Drawing.Point(280, 19);
            this.textBoxDns13.MaxLength = 3;
            this.textBoxDns13.Name = "textBoxDns13";
            this.textBoxDns13.Size = new System.Drawing.Size(36, 20);
            this.textBoxDns13.TabIndex = 4;
            this.textBoxDns13.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxDns13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxDns13.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // textBoxDns23
            // 
            this.textBoxDns23.Location = new System.Drawing.Point(280, 45);
            this.textBoxDns23.MaxLength = 3;
            this.textBoxDns23.Name = "textBoxDns23";
            this.textBoxDns23.Size = new System.Drawing.Size(36, 20);
            this.textBoxDns23.TabIndex = 8;
            this.textBoxDns23.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxDns23.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxDns23.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // labelSecondaryDnsSeparator2
            // 
            this.labelSecondaryDnsSeparator2.AutoSize = true;
            this.labelSecondaryDnsSeparator2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSecondaryDnsSeparator2.Location = new System.Drawing.Point(266, 49);
            this.labelSecondaryDnsSeparator2.Name = "labelSecondaryDnsSeparator2";
            this.labelSecondaryDnsSeparator2.Size = new System.Drawing.Size(11, 13);
            this.labelSecondaryDnsSeparator2.TabIndex = 32;
            this.labelSecondaryDnsSeparator2.Text = ".";
            // 
            // labelSecondaryDnsSeparator1
            // 
            this.labelSecondaryDnsSeparator1.AutoSize = true;
            this.labelSecondaryDnsSeparator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSecondaryDnsSeparator1.Location = new System.Drawing.Point(211, 49);
            this.labelSecondaryDnsSeparator1.Name = "labelSecondaryDnsSeparator1";
            this.labelSecondaryDnsSeparator1.Size = new System.Drawing.Size(11, 13);
            this.labelSecondaryDnsSeparator1.TabIndex = 34;
            this.labelSecondaryDnsSeparator1.Text = ".";
            // 
            // labelDnsCaption
            // 
            this.labelDnsCaption.Location = new System.Drawing.Point(6, 12);
            this.labelDnsCaption.Name = "labelDnsCaption";
            this.labelDnsCaption.Size = new System.Drawing.Size(514, 77);
            this.labelDnsCaption.TabIndex = 21;
            this.labelDnsCaption.Text = "You can get the DNS settings assigned automatically, if your network supports thi" +
                "s capability.  Otherwise, you need to talk to your network administrator for th" +
                "e appropriate DNS settings.";
            // 
            // radioButtonObtainDnsAutomatically
            // 
            this.radioButtonObtainDnsAutomatically.AutoSize = true;
            this.radioButtonObtainDnsAutomatically.Checked = true;
            this.radioButtonObtainDnsAutomatically.Location = new System.Drawing.Point(9, 92);
            this.radioButtonObtainDnsAutomatically.Name = "radioButtonObtainDnsAutomatically";
            this.radioButtonObtainDnsAutomatically.Size = new System.Drawing.Size(218, 17);
            this.radioButtonObtainDnsAutomatically.TabIndex = 0;
            this.radioButtonObtainDnsAutomatically.TabStop = true;
            this.radioButtonObtainDnsAutomatically.Text = "Obtain DNS server address automatically";
            this.radioButtonObtainDnsAutomatically.UseVisualStyleBackColor = true;
            this.radioButtonObtainDnsAutomatically.CheckedChanged += new System.EventHandler(this.radioButtonObtainDnsAutomatically_CheckedChanged);
            // 
            // tabPageIp
            // 
            this.tabPageIp.BackgroundImage = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.background2;
            this.tabPageIp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPageIp.Controls.Add(this.radioButtonUseFollowingIpAddress);
            this.tabPageIp.Controls.Add(this.groupBoxIp);
            this.tabPageIp.Controls.Add(this.labelIpCaption);
            this.tabPageIp.Controls.Add(this.radioButtonObtainIpAutomatically);
            this.tabPageIp.Location = new System.Drawing.Point(4, 22);
            this.tabPageIp.Name = "tabPageIp";
            this.tabPageIp.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIp.Size = new System.Drawing.Size(526, 239);
            this.tabPageIp.TabIndex = 1;
            this.tabPageIp.Text = "IP Address";
            this.tabPageIp.UseVisualStyleBackColor = true;
            // 
            // radioButtonUseFollowingIpAddress
            // 
            this.radioButtonUseFollowingIpAddress.AutoSize = true;
            this.radioButtonUseFollowingIpAddress.Location = new System.Drawing.Point(9, 115);
            this.radioButtonUseFollowingIpAddress.Name = "radioButtonUseFollowingIpAddress";
            this.radioButtonUseFollowingIpAddress.Size = new System.Drawing.Size(162, 17);
            this.radioButtonUseFollowingIpAddress.TabIndex = 1;
            this.radioButtonUseFollowingIpAddress.Text = "Use the following IP address:";
            this.radioButtonUseFollowingIpAddress.UseVisualStyleBackColor = true;
            this.radioButtonUseFollowingIpAddress.CheckedChanged += new System.EventHandler(this.radioButtonUseFollowingIpAddress_CheckedChanged);
            // 
            // groupBoxIp
            // 
            this.groupBoxIp.Controls.Add(this.textBoxIp1);
            this.groupBoxIp.Controls.Add(this.labelIpAddress);
            this.groupBoxIp.Controls.Add(this.textBoxIp4);
            this.groupBoxIp.Controls.Add(this.labelIpAddressSeparator2);
            this.groupBoxIp.Controls.Add(this.labelIpAddressSeparator3);
            this.groupBoxIp.Controls.Add(this.labelIpAddressSeparator1);
            this.groupBoxIp.Controls.Add(this.textBoxIp3);
            this.groupBoxIp.Controls.Add(this.textBoxIp2);
            this.groupBoxIp.Location = new System.Drawing.Point(3, 119);
            this.groupBoxIp.Name = "groupBoxIp";
            this.groupBoxIp.Size = new System.Drawing.Size(385, 56);
            this.groupBoxIp.TabIndex = 31;
            this.groupBoxIp.TabStop = false;
            // 
            // textBoxIp1
            // 
            this.textBoxIp1.Location = new System.Drawing.Point(172, 19);
            this.textBoxIp1.MaxLength = 3;
            this.textBoxIp1.Name = "textBoxIp1";
            this.textBoxIp1.Size = new System.Drawing.Size(36, 20);
            this.textBoxIp1.TabIndex = 2;
            this.textBoxIp1.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxIp1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxIp1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // labelIpAddress
            // 
            this.labelIpAddress.AutoSize = true;
            this.labelIpAddress.Location = new System.Drawing.Point(7, 22);
            this.labelIpAddress.Name = "labelIpAddress";
            this.labelIpAddress.Size = new System.Drawing.Size(60, 13);
            this.labelIpAddress.TabIndex = 21;
            this.labelIpAddress.Text = "IP address:";
            // 
            // textBoxIp4
            // 
            this.textBoxIp4.Location = new System.Drawing.Point(334, 19);
            this.textBoxIp4.MaxLength = 3;
            this.textBoxIp4.Name = "textBoxIp4";
            this.textBoxIp4.Size = new System.Drawing.Size(36, 20);
            this.textBoxIp4.TabIndex = 5;
            this.textBoxIp4.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxIp4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxIp4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // labelIpAddressSeparator2
            // 
            this.labelIpAddressSeparator2.AutoSize = true;
            this.labelIpAddressSeparator2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIpAddressSeparator2.Location = new System.Drawing.Point(266, 24);
            this.labelIpAddressSeparator2.Name = "labelIpAddressSeparator2";
            this.labelIpAddressSeparator2.Size = new System.Drawing.Size(11, 13);
            this.labelIpAddressSeparator2.TabIndex = 25;
            this.labelIpAddressSeparator2.Text = ".";
            // 
            // labelIpAddressSeparator3
            // 
            this.labelIpAddressSeparator3.AutoSize = true;
            this.labelIpAddressSeparator3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIpAddressSeparator3.Location = new System.Drawing.Point(319, 25);
            this.labelIpAddressSeparator3.Name = "labelIpAddressSeparator3";
            this.labelIpAddressSeparator3.Size = new System.Drawing.Size(11, 13);
            this.labelIpAddressSeparator3.TabIndex = 30;
            this.labelIpAddressSeparator3.Text = ".";
            // 
            // labelIpAddressSeparator1
            // 
            this.labelIpAddressSeparator1.AutoSize = true;
            this.labelIpAddressSeparator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIpAddressSeparator1.Location = new System.Drawing.Point(211, 24);
            this.labelIpAddressSeparator1.Name = "labelIpAddressSeparator1";
            this.labelIpAddressSeparator1.Size = new System.Drawing.Size(11, 13);
            this.labelIpAddressSeparator1.TabIndex = 26;
            this.labelIpAddressSeparator1.Text = ".";
            // 
            // textBoxIp3
            // 
            this.textBoxIp3.Location = new System.Drawing.Point(280, 19);
            this.textBoxIp3.MaxLength = 3;
            this.textBoxIp3.Name = "textBoxIp3";
            this.textBoxIp3.Size = new System.Drawing.Size(36, 20);
            this.textBoxIp3.TabIndex = 4;
            this.textBoxIp3.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxIp3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxIp3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // textBoxIp2
            // 
            this.textBoxIp2.Location = new System.Drawing.Point(226, 19);
            this.textBoxIp2.MaxLength = 3;
            this.textBoxIp2.Name = "textBoxIp2";
            this.textBoxIp2.Size = new System.Drawing.Size(36, 20);
            this.textBoxIp2.TabIndex = 3;
            this.textBoxIp2.TextChanged += new System.EventHandler(this.DnsIp_TextChanged);
            this.textBoxIp2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DnsIp_KeyDown);
            this.textBoxIp2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DnsIp_KeyPress);
            // 
            // labelIpCaption
            // 
            this.labelIpCaption.Location = new System.Drawing.Point(6, 12);
            this.labelIpCaption.Name = "labelIpCaption";
            this.labelIpCaption.Size = new System.Drawing.Size(514, 77);
            this.labelIpCaption.TabIndex = 23;
            this.labelIpCaption.Text = "You can get the IP settings assigned automatically, if your network supports this" +
                " capability.  Otherwise, you need to talk to your network administrator for the" +
                " appropriate IP settings.";
            // 
            // radioButtonObtainIpAutomatically
            // 
            this.radioButtonObtainIpAutomatically.AutoSize = true;
            this.radioButtonObtainIpAutomatically.Location = new System.Drawing.Point(9, 92);
            this.radioButtonObtainIpAutomatically.Name = "radioButtonObtainIpAutomatically";
            this.radioButtonObtainIpAutomatically.Size = new System.Drawing.Size(173, 17);
            this.radioButtonObtainIpAutomatically.TabIndex = 0;
            this.radioButtonObtainIpAutomatically.Text = "Obtain IP address automatically";
            this.radioButtonObtainIpAutomatically.UseVisualStyleBackColor = true;
            this.radioButtonObtainIpAutomatically.CheckedChanged += new System.EventHandler(this.radioButtonObtainIpAutomatically_CheckedChanged);
            // 
            // tabPageQOS
            // 
            this.tabPageQOS.BackgroundImage = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.background2;
            this.tabPageQOS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPageQOS.Controls.Add(this.labelQosCaption);
            this.tabPageQOS.Controls.Add(this.groupBoxConnectionMode);
            this.tabPageQOS.Controls.Add(this.comboBoxPreferrencConnecitonSpeed);
            this.tabPageQOS.Controls.Add(this.labelPreferredConnectionSpeed);
            this.tabPageQOS.Location = new System.Drawing.Point(4, 22);
            this.tabPageQOS.Name = "tabPageQOS";
            this.tabPageQOS.Size = new System.Drawing.Size(526, 239);
            this.tabPageQOS.TabIndex = 2;
            this.tabPageQOS.Text = "Quality of Service";
            this.tabPageQOS.UseVisualStyleBackColor = true;
            // 
            // labelQosCaption
            // 
            this.labelQosCaption.Location = new System.Drawing.Point(6, 194);
            this.labelQosCaption.Name = "labelQosCaption";
            this.labelQosCaption.Size = new System.Drawing.Size(515, 44);
            this.labelQosCaption.TabIndex = 24;
            this.labelQosCaption.Text = "Some settings may not be supported by your mobile subscription.  Contact your mob" +
                "ile operator for advice.";
            // 
            // groupBoxConnectionMode
            // 
            this.groupBoxConnectionMode.Controls.Add(this.checkBoxTransparentMode);
            this.groupBoxConnectionMode.Controls.Add(this.radioButtonIsdnV120);
            this.groupBoxConnectionMode.Controls.Add(this.radioButtonIsdnV110);
            this.groupBoxConnectionMode.Controls.Add(this.radioButtonAnalog);
            this.groupBoxConnectionMode.Location = new System.Drawing.Point(9, 55);
            this.groupBoxConnectionMode.Name = "groupBoxConnectionMode";
            this.groupBoxConnectionMode.Size = new System.Drawing.Size(195, 127);
            this.groupBoxConnectionMode.TabIndex = 2;
            this.groupBoxConnectionMode.TabStop = false;
            this.groupBoxConnectionMode.Text = "Connection Mode";
            // 
            // checkBoxTransparentMode
            // 
            this.checkBoxTransparentMode.AutoSize = true;
            this.checkBoxTransparentMode.Location = new System.Drawing.Point(6, 102);
            this.checkBoxTransparentMode.Name = "checkBoxTransparentMode";
            this.checkBoxTransparentMode.Size = new System.Drawing.Size(138, 17);
            this.checkBoxTransparentMode.TabIndex = 4;
            this.checkBoxTransparentMode.Text = "Transparent Mode CSD";
            this.checkBoxTransparentMode.UseVisualStyleBackColor = true;
            this.checkBoxTransparentMode.CheckedChanged += new System.EventHandler(this.checkBoxTransparentMode_CheckedChanged);
            // 
            // radioButtonIsdnV120
            // 
            this.radioButtonIsdnV120.AutoSize = true;
            this.radioButtonIsdnV120.Location = new System.Drawing.Point(6, 65);
            this.radioButtonIsdnV120.Name = "radioButtonIsdnV120";
            this.radioButtonIsdnV120.Size = new System.Drawing.Size(82, 17);
            this.radioButtonIsdnV120.TabIndex = 3;
            this.radioButtonIsdnV120.TabStop = true;
            this.radioButtonIsdnV120.Text = "ISDN V.120";
            this.radioButtonIsdnV120.UseVisualStyleBackColor = true;
            this.radioButtonIsdnV120.CheckedChanged += new System.EventHandler(this.radioButtonIsdnV120_CheckedChanged);
            // 
            // radioButtonIsdnV110
            // 
            this.radioButtonIsdnV110.AutoSize = true;
            this.radioButtonIsdnV110.Location = new System.Drawing.Point(6, 42);
            this.radioButtonIsdnV110.Name = "radioButtonIsdnV110";
            this.radioButtonIsdnV110.Size = new System.Drawing.Size(82, 17);
            this.radioButtonIsdnV110.TabIndex = 2;
            this.radioButtonIsdnV110.TabStop = true;
            this.radioButtonIsdnV110.Text = "ISDN V.110";
            this.radioButtonIsdnV110.UseVisualStyleBackColor = true;
            this.radioButtonIsdnV110.CheckedChanged += new System.EventHandler(this.radioButtonIsdnV110_CheckedChanged);
            // 
            // radioButtonAnalog
            // 
            this.radioButtonAnalog.AutoSize = true;
            this.radioButtonAnalog.Location = new System.Drawing.Point(6, 19);
            this.radioButtonAnalog.Name = "radioButtonAnalog";
            this.radioButtonAnalog.Size = new System.Drawing.Size(99, 17);
            this.radioButtonAnalog.TabIndex = 1;
            this.radioButtonAnalog.TabStop = true;
            this.radioButtonAnalog.Text = "Analog (default)";
            this.radioButtonAnalog.UseVisualStyleBackColor = true;
            this.radioButtonAnalog.CheckedChanged += new System.EventHandler(this.radioButtonAnalog_CheckedChanged);
            // 
            // comboBoxPreferrencConnecitonSpeed
            // 
            this.comboBoxPreferrencConnecitonSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreferrencConnecitonSpeed.FormattingEnabled = true;
            this.comboBoxPreferrencConnecitonSpeed.Items.AddRange(new object[] {
            "9600",
            "14400"});
            this.comboBoxPreferrencConnecitonSpeed.Location = new System.Drawing.Point(9, 28);
            this.comboBoxPreferrencConnecitonSpeed.Name = "comboBoxPreferrencConnecitonSpeed";
            this.comboBoxPreferrencConnecitonSpeed.Size = new System.Drawing.Size(195, 21);
            this.comboBoxPreferrencConnecitonSpeed.TabIndex = 0;
            this.comboBoxPreferrencConnecitonSpeed.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreferrencConnecitonSpeed_SelectedIndexChanged);
            // 
            // labelPreferredConnectionSpeed
            // 
            this.labelPreferredConnectionSpeed.AutoSize = true;
            this.labelPreferredConnectionSpeed.Location = new System.Drawing.Point(6, 12);
            this.labelPreferredConnectionSpeed.Name = "labelPreferredConnectionSpeed";
            this.labelPreferredConnectionSpeed.Size = new System.Drawing.Size(173, 13);
            this.labelPreferredConnectionSpeed.TabIndex = 0;
            this.labelPreferredConnectionSpeed.Text = "Preferred connection speed (bits/s)";
            // 
            // tabPageCompression
            // 
            this.tabPageCompression.BackgroundImage = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.background2;
            this.tabPageCompression.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPageCompression.Controls.Add(this.checkBoxEnableHeaderCompression);
            this.tabPageCompression.Controls.Add(this.checkBoxEnableDataCompression);
            this.tabPageCompression.Location = new System.Drawing.Point(4, 22);
            this.tabPageCompression.Name = "tabPageCompression";
            this.tabPageCompression.Size = new System.Drawing.Size(526, 239);
            this.tabPageCompression.TabIndex = 3;
            this.tabPageCompression.Text = "Compression";
            this.tabPageCompression.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableHeaderCompression
            // 
            this.checkBoxEnableHeaderCompression.AutoSize = true;
            this.checkBoxEnableHeaderCompression.Location = new System.Drawing.Point(9, 41);
            this.checkBoxEnableHeaderCompression.Name = "checkBoxEnableHeaderCompression";
            this.checkBoxEnableHeaderCompression.Size = new System.Drawing.Size(157, 17);
            this.checkBoxEnableHeaderCompression.TabIndex = 1;
            this.checkBoxEnableHeaderCompression.Text = "Enable header compression";
            this.checkBoxEnableHeaderCompression.UseVisualStyleBackColor = true;
            this.checkBoxEnableHeaderCompression.CheckedChanged += new System.EventHandler(this.checkBoxEnableHeaderCompression_CheckedChanged);
            // 
            // checkBoxEnableDataCompression
            // 
            this.checkBoxEnableDataCompression.AutoSize = true;
            this.checkBoxEnableDataCompression.Location = new System.Drawing.Point(9, 18);
            this.checkBoxEnableDataCompression.Name = "checkBoxEnableDataCompression";
            this.checkBoxEnableDataCompression.Size = new System.Drawing.Size(145, 17);
            this.checkBoxEnableDataCompression.TabIndex = 0;
            this.checkBoxEnableDataCompression.Text = "Enable data compression";
            this.checkBoxEnableDataCompression.UseVisualStyleBackColor = true;
            this.checkBoxEnableDataCompression.CheckedChanged += new System.EventHandler(this.checkBoxEnableDataCompression_CheckedChanged);
            // 
            // tabPageAuthentication
            // 
            this.tabPageAuthentication.BackgroundImage = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.background2;
            this.tabPageAuthentication.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPageAuthentication.Controls.Add(this.checkBoxAuthenticationNone);
            this.tabPageAuthentication.Controls.Add(this.checkBoxAuthenticationMSCHAPv2);
            this.tabPageAuthentication.Controls.Add(this.checkBoxAuthenticationMSCHAP);
            this.tabPageAuthentication.Controls.Add(this.checkBoxAuthenticationCHAP);
            this.tabPageAuthentication.Controls.Add(this.checkBoxAuthenticationPAP);
            this.tabPageAuthentication.Controls.Add(this.labelAuthenticationCaption);
            this.tabPageAuthentication.Location = new System.Drawing.Point(4, 22);
            this.tabPageAuthentication.Name = "tabPageAuthentication";
            this.tabPageAuthentication.Size = new System.Drawing.Size(526, 239);
            this.tabPageAuthentication.TabIndex = 4;
            this.tabPageAuthentication.Text = "Authentication";
            this.tabPageAuthentication.UseVisualStyleBackColor = true;
            // 
            // checkBoxAuthenticationNone
            // 
            this.checkBoxAuthenticationNone.AutoSize = true;
            this.checkBoxAuthenticationNone.Location = new System.Drawing.Point(9, 92);
            this.checkBoxAuthenticationNone.Name = "checkBoxAuthenticationNone";
            this.checkBoxAuthenticationNone.Size = new System.Drawing.Size(52, 17);
            this.checkBoxAuthenticationNone.TabIndex = 0;
            this.checkBoxAuthenticationNone.Text = "None";
            this.checkBoxAuthenticationNone.UseVisualStyleBackColor = true;
            this.checkBoxAuthenticationNone.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // checkBoxAuthenticationMSCHAPv2
            // 
            this.checkBoxAuthenticationMSCHAPv2.AutoSize = true;
            this.checkBoxAuthenticationMSCHAPv2.Location = new System.Drawing.Point(9, 184);
            this.checkBoxAuthenticationMSCHAPv2.Name = "checkBoxAuthenticationMSCHAPv2";
            this.checkBoxAuthenticationMSCHAPv2.Size = new System.Drawing.Size(86, 17);
            this.checkBoxAuthenticationMSCHAPv2.TabIndex = 4;
            this.checkBoxAuthenticationMSCHAPv2.Text = "MS-CHAPv2";
            this.checkBoxAuthenticationMSCHAPv2.UseVisualStyleBackColor = true;
            this.checkBoxAuthenticationMSCHAPv2.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // checkBoxAuthenticationMSCHAP
            // 
            this.checkBoxAuthenticationMSCHAP.AutoSize = true;
            this.checkBoxAuthenticationMSCHAP.Location = new System.Drawing.Point(9, 161);
            this.checkBoxAuthenticationMSCHAP.Name = "checkBoxAuthenticationMSCHAP";
            this.checkBoxAuthenticationMSCHAP.Size = new System.Drawing.Size(74, 17);
            this.checkBoxAuthenticationMSCHAP.TabIndex = 3;
            this.checkBoxAuthenticationMSCHAP.Text = "MS-CHAP";
            this.checkBoxAuthenticationMSCHAP.UseVisualStyleBackColor = true;
            this.checkBoxAuthenticationMSCHAP.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // checkBoxAuthenticationCHAP
            // 
            this.checkBoxAuthenticationCHAP.AutoSize = true;
            this.checkBoxAuthenticationCHAP.Location = new System.Drawing.Point(9, 138);
            this.checkBoxAuthenticationCHAP.Name = "checkBoxAuthenticationCHAP";
            this.checkBoxAuthenticationCHAP.Size = new System.Drawing.Size(55, 17);
            this.checkBoxAuthenticationCHAP.TabIndex = 2;
            this.checkBoxAuthenticationCHAP.Text = "CHAP";
            this.checkBoxAuthenticationCHAP.UseVisualStyleBackColor = true;
            this.checkBoxAuthenticationCHAP.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // checkBoxAuthenticationPAP
            // 
            this.checkBoxAuthenticationPAP.AutoSize = true;
            this.checkBoxAuthenticationPAP.Location = new System.Drawing.Point(9, 115);
            this.checkBoxAuthenticationPAP.Name = "checkBoxAuthenticationPAP";
            this.checkBoxAuthenticationPAP.Size = new System.Drawing.Size(47, 17);
            this.checkBoxAuthenticationPAP.TabIndex = 1;
            this.checkBoxAuthenticationPAP.Text = "PAP";
            this.checkBoxAuthenticationPAP.UseVisualStyleBackColor = true;
            this.checkBoxAuthenticationPAP.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // labelAuthenticationCaption
            // 
            this.labelAuthenticationCaption.Location = new System.Drawing.Point(6, 12);
            this.labelAuthenticationCaption.Name = "labelAuthenticationCaption";
            this.labelAuthenticationCaption.Size = new System.Drawing.Size(515, 77);
            this.labelAuthenticationCaption.TabIndex = 24;
            this.labelAuthenticationCaption.Text = "Select the method that you wish to use for Authentication.  If you are unsure, yo" +
                "u need to talk to your network administrator for the appropriate Authenticatio" +
                "n settings.";
            // 
            // SettingAdvancedProfileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(540, 341);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingAdvancedProfileView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Advanced Settings";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SettingAdvancedProfileView_KeyDown);
            this.PanelBody.ResumeLayout(false);
            this.tabControlAdvanced.ResumeLayout(false);
            this.tabPageDns.ResumeLayout(false);
            this.tabPageDns.PerformLayout();
            this.groupBoxDns.ResumeLayout(false);
            this.groupBoxDns.PerformLayout();
            this.tabPageIp.ResumeLayout(false);
            this.tabPageIp.PerformLayout();
            this.groupBoxIp.ResumeLayout(false);
            this.groupBoxIp.PerformLayout();
            this.tabPageQOS.ResumeLayout(false);
            this.tabPageQOS.PerformLayout();
            this.groupBoxConnectionMode.ResumeLayout(false);
            this.groupBoxConnectionMode.PerformLayout();
            this.tabPageCompression.ResumeLayout(false);
            this.tabPageCompression.PerformLayout();
            this.tabPageAuthentication.ResumeLayout(false);
            this.tabPageAuthentication.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TabControl tabControlAdvanced;
        private System.Windows.Forms.TabPage tabPageDns;
        private System.Windows.Forms.TabPage tabPageIp;
        private System.Windows.Forms.TabPage tabPageQOS;
        private System.Windows.Forms.TabPage tabPageCompression;
        private System.Windows.Forms.CheckBox checkBoxEnableHeaderCompression;
        private System.Windows.Forms.CheckBox checkBoxEnableDataCompression;
        private System.Windows.Forms.RadioButton radioButtonUseFollowingDns;
        private System.Windows.Forms.RadioButton radioButtonObtainDnsAutomatically;
        private System.Windows.Forms.RadioButton radioButtonUseFollowingIpAddress;
        private System.Windows.Forms.RadioButton radioButtonObtainIpAutomatically;
        private System.Windows.Forms.Label labelIpAddress;
        private System.Windows.Forms.ComboBox comboBoxPreferrencConnecitonSpeed;
        private System.Windows.Forms.Label labelPreferredConnectionSpeed;
        private System.Windows.Forms.GroupBox groupBoxConnectionMode;
        private System.Windows.Forms.CheckBox checkBoxTransparentMode;
        private System.Windows.Forms.RadioButton radioButtonIsdnV120;
        private System.Windows.Forms.RadioButton radioButtonIsdnV110;
        private System.Windows.Forms.RadioButton radioButtonAnalog;
        private System.Windows.Forms.Label labelDnsCaption;
        private System.Windows.Forms.Label labelIpCaption;
        private System.Windows.Forms.Label labelQosCaption;

        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.TextBox textBoxIp4;
        private System.Windows.Forms.Label labelIpAddressSeparator3;
        private System.Windows.Forms.TextBox textBoxIp2;
        private System.Windows.Forms.TextBox textBoxIp1;
        private System.Windows.Forms.Label labelIpAddressSeparator1;
        private System.Windows.Forms.Label labelIpAddressSeparator2;
        private System.Windows.Forms.TextBox textBoxDns24;
        private System.Windows.Forms.TextBox textBoxDns14;
        private System.Windows.Forms.Label labelSecondaryDnsSeparator3;
        private System.Windows.Forms.Label labelPrimaryDnsSeparator3;
        private System.Windows.Forms.TextBox textBoxDns21;
        private System.Windows.Forms.TextBox textBoxDns22;
        private System.Windows.Forms.TextBox textBoxDns23;
        private System.Windows.Forms.Label labelSecondaryDnsSeparator1;
        private System.Windows.Forms.Label labelSecondaryDnsSeparator2;
        private System.Windows.Forms.TextBox textBoxDns13;
        private System.Windows.Forms.TextBox textBoxDns12;
        private System.Windows.Forms.Label labelPrimaryDnsSeparator1;
        private System.Windows.Forms.Label labelPrimaryDnsSeparator2;
        private System.Windows.Forms.Label labelDNS;
        private System.Windows.Forms.Label labelSecDNS;
        private System.Windows.Forms.TextBox textBoxIp3;
        private System.Windows.Forms.GroupBox groupBoxDns;
        private System.Windows.Forms.GroupBox groupBoxIp;
        private System.Windows.Forms.TextBox textBoxDns11;
        private System.Windows.Forms.TabPage tabPageAuthentication;
        private System.Windows.Forms.Label labelAuthenticationCaption;
        private System.Windows.Forms.CheckBox checkBoxAuthenticationMSCHAPv2;
        private System.Windows.Forms.CheckBox checkBoxAuthenticationMSCHAP;
        private System.Windows.Forms.CheckBox checkBoxAuthenticationCHAP;
        private System.Windows.Forms.CheckBox checkBoxAuthenticationPAP;
        private System.Windows.Forms.CheckBox checkBoxAuthenticationNone;
    }
}
