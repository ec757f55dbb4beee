namespace Gardetix.TeldaLor.Pcsw.View
{
	partial class GPSMainView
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSMainView));
			this.buttonAdvanced = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.tabControlGPS = new System.Windows.Forms.TabControl();
			this.tabPageGPS = new System.Windows.Forms.TabPage();
			this.groupBoxMap = new System.Windows.Forms.GroupBox();
			this.buttonGoogleMap = new System.Windows.Forms.Button();
			this.linkGoogleMap = new System.Windows.Forms.LinkLabel();
			this.groupBoxGPSTime = new System.Windows.Forms.GroupBox();
			this.buttonSetWindowsClock = new System.Windows.Forms.Button();
			this.labelLocalTime = new System.Windows.Forms.Label();
			this.labelLocalTimeLabel = new System.Windows.Forms.Label();
			this.labelGPSTime = new System.Windows.Forms.Label();
			this.labelGPSTimeLabel = new System.Windows.Forms.Label();
			this.groupBoxCurrentPosition = new System.Windows.Forms.GroupBox();
			this.labelCourse = new System.Windows.Forms.Label();
			this.labelCourseLabel = new System.Windows.Forms.Label();
			this.labelSpeed = new System.Windows.Forms.Label();
			this.labelSpeedLabel = new System.Windows.Forms.Label();
			this.labelAltitude = new System.Windows.Forms.Label();
			this.labelAltitudeLabel = new System.Windows.Forms.Label();
			this.labelLongitude = new System.Windows.Forms.Label();
			this.labelLongitudeLabel = new System.Windows.Forms.Label();
			this.labelLatitude = new System.Windows.Forms.Label();
			this.labelLatitudeLabel = new System.Windows.Forms.Label();
			this.groupBoxGPSStatus = new System.Windows.Forms.GroupBox();
			this.LTORadioButton = new System.Windows.Forms.RadioButton();
			this.StandaloneRadioButton = new System.Windows.Forms.RadioButton();
			this.labelGPSMode = new System.Windows.Forms.Label();
			this.labelReceiverStatus = new System.Windows.Forms.Label();
			this.labelCOMPort = new System.Windows.Forms.Label();
			this.buttonGPSOnOff = new System.Windows.Forms.Button();
			this.labelGPSModeLabel = new System.Windows.Forms.Label();
			this.labelReceiverStatusLabel = new System.Windows.Forms.Label();
			this.labelCOMPortLabel = new System.Windows.Forms.Label();
			this.tabPageLog = new System.Windows.Forms.TabPage();
			this.groupBoxNMEALog = new System.Windows.Forms.GroupBox();
			this.buttonNMEALogSave = new System.Windows.Forms.Button();
			this.buttonNMEALogClear = new System.Windows.Forms.Button();
			this.textBoxNMEALog = new System.Windows.Forms.TextBox();
			this.tabPageSetting = new System.Windows.Forms.TabPage();
			this.groupBoxPreference = new System.Windows.Forms.GroupBox();
			this.checkBoxLTOHome = new System.Windows.Forms.CheckBox();
			this.groupBoxMapUrl = new System.Windows.Forms.GroupBox();
			this.labelGoogleMsg = new System.Windows.Forms.Label();
			this.textBoxGoogleUrl = new System.Windows.Forms.TextBox();
			this.labelhttp = new System.Windows.Forms.Label();
			this.groupBoxDisplayUnit = new System.Windows.Forms.GroupBox();
			this.radioButtonMetric = new System.Windows.Forms.RadioButton();
			this.radioButtonImperial = new System.Windows.Forms.RadioButton();
			this.tabPageSearch = new System.Windows.Forms.TabPage();
			this.groupBoxSearch = new System.Windows.Forms.GroupBox();
			this.groupBoxSearchCriteria = new System.Windows.Forms.GroupBox();
			this.labelManualSearch = new System.Windows.Forms.Label();
			this.buttonShowInGoogleMap = new System.Windows.Forms.Button();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.comboBoxSearch = new System.Windows.Forms.ComboBox();
			this.tabPageDebug = new System.Windows.Forms.TabPage();
			this.groupBoxDebug = new System.Windows.Forms.GroupBox();
			this.checkBoxEnableDebugging = new System.Windows.Forms.CheckBox();
			this.groupBoxSatellite = new System.Windows.Forms.GroupBox();
			this.groupBoxSignalStrength = new System.Windows.Forms.GroupBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.PanelBody.SuspendLayout();
			this.tabControlGPS.SuspendLayout();
			this.tabPageGPS.SuspendLayout();
			this.groupBoxMap.SuspendLayout();
			this.groupBoxGPSTime.SuspendLayout();
			this.groupBoxCurrentPosition.SuspendLayout();
			this.groupBoxGPSStatus.SuspendLayout();
			this.tabPageLog.SuspendLayout();
			this.groupBoxNMEALog.SuspendLayout();
			this.tabPageSetting.SuspendLayout();
			this.groupBoxPreference.SuspendLayout();
			this.groupBoxMapUrl.SuspendLayout();
			this.groupBoxDisplayUnit.SuspendLayout();
			this.tabPageSearch.SuspendLayout();
			this.groupBoxSearch.SuspendLayout();
			this.groupBoxSearchCriteria.SuspendLayout();
			this.tabPageDebug.SuspendLayout();
			this.groupBoxDebug.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelBody
			// 
			this.PanelBody.Controls.Add(this.groupBoxSignalStrength);
			this.PanelBody.Controls.Add(this.groupBoxSatellite);
			this.PanelBody.Controls.Add(this.tabControlGPS);
			this.PanelBody.Controls.Add(this.buttonClose);
			this.PanelBody.Controls.Add(this.buttonAdvanced);
			this.PanelBody.Size = new System.Drawing.Size(421, 377);
			// 
			// buttonAdvanced
			// 
			this.buttonAdvanced.Enabled = false;
			this.buttonAdvanced.Location = new System.Drawing.Point(250, 334);
			this.buttonAdvanced.Name = "buttonAdvanced";
			this.buttonAdvanced.Size = new System.Drawing.Size(75, 23);
			this.buttonAdvanced.TabIndex = 4;
			this.buttonAdvanced.Text = "Advanced";
			this.buttonAdvanced.UseVisualStyleBackColor = true;
			this.buttonAdvanced.Visible = false;
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(332, 334);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 5;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// tabControlGPS
			// 
			this.tabControlGPS.Controls.Add(this.tabPageGPS);
			this.tabControlGPS.Controls.Add(this.tabPageLog);
			this.tabControlGPS.Controls.Add(this.tabPageSetting);
			this.tabControlGPS.Controls.Add(this.tabPageSearch);
			this.tabControlGPS.Controls.Add(this.tabPageDebug);
			this.tabControlGPS.Location = new System.Drawing.Point(14, 8);
			this.tabControlGPS.Name = "tabControlGPS";
			this.tabControlGPS.SelectedIndex = 0;
			this.tabControlGPS.Size = new System.Drawing.Size(407, 297);
			this.tabControlGPS.TabIndex = 10;
			this.tabControlGPS.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlGPS_Selecting);
			// 
			// tabPageGPS
			// 
			this.tabPageGPS.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageGPS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageGPS.BackgroundImage")));
			this.tabPageGPS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageGPS.Controls.Add(this.groupBoxMap);
			this.tabPageGPS.Controls.Add(this.groupBoxGPSTime);
			this.tabPageGPS.Controls.Add(this.groupBoxCurrentPosition);
			this.tabPageGPS.Controls.Add(this.groupBoxGPSStatus);
			this.tabPageGPS.Location = new System.Drawing.Point(4, 22);
			this.tabPageGPS.Name = "tabPageGPS";
			this.tabPageGPS.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGPS.Size = new System.Drawing.Size(399, 271);
			this.tabPageGPS.TabIndex = 0;
			this.tabPageGPS.Text = "GPS";
			this.tabPageGPS.UseVisualStyleBackColor = true;
			// 
			// groupBoxMap
			// 
			this.groupBoxMap.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxMap.Controls.Add(this.buttonGoogleMap);
			this.groupBoxMap.Controls.Add(this.linkGoogleMap);
			this.groupBoxMap.Location = new System.Drawing.Point(200, 159);
			this.groupBoxMap.Name = "groupBoxMap";
			this.groupBoxMap.Size = new System.Drawing.Size(193, 99);
			this.groupBoxMap.TabIndex = 14;
			this.groupBoxMap.TabStop = false;
			this.groupBoxMap.Text = "Map";
			// 
			// buttonGoogleMap
			// 
			this.buttonGoogleMap.BackColor = System.Drawing.Color.Gainsboro;
			this.buttonGoogleMap.Enabled = false;
			this.buttonGoogleMap.Location = new System.Drawing.Point(25, 65);
			this.buttonGoogleMap.Name = "buttonGoogleMap";
			this.buttonGoogleMap.Size = new System.Drawing.Size(146, 23);
			this.buttonGoogleMap.TabIndex = 9;
			this.buttonGoogleMap.Text = "Map Current Position";
			this.buttonGoogleMap.UseVisualStyleBackColor = false;
			this.buttonGoogleMap.Click += new System.EventHandler(this.buttonGoogleMap_Click);
			// 
			// linkGoogleMap
			// 
			this.linkGoogleMap.Location = new System.Drawing.Point(0, 0);
			this.linkGoogleMap.Name = "linkGoogleMap";
			this.linkGoogleMap.Size = new System.Drawing.Size(100, 23);
			this.linkGoogleMap.TabIndex = 10;
			// 
			// groupBoxGPSTime
			// 
			this.groupBoxGPSTime.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxGPSTime.Controls.Add(this.buttonSetWindowsClock);
			this.groupBoxGPSTime.Controls.Add(this.labelLocalTime);
			this.groupBoxGPSTime.Controls.Add(this.labelLocalTimeLabel);
			this.groupBoxGPSTime.Controls.Add(this.labelGPSTime);
			this.groupBoxGPSTime.Controls.Add(this.labelGPSTimeLabel);
			this.groupBoxGPSTime.Location = new System.Drawing.Point(7, 159);
			this.groupBoxGPSTime.Name = "groupBoxGPSTime";
			this.groupBoxGPSTime.Size = new System.Drawing.Size(186, 99);
			this.groupBoxGPSTime.TabIndex = 13;
			this.groupBoxGPSTime.TabStop = false;
			this.groupBoxGPSTime.Text = "GPS Time";
			// 
			// buttonSetWindowsClock
			// 
			this.buttonSetWindowsClock.BackColor = System.Drawing.Color.Gainsboro;
			this.buttonSetWindowsClock.Enabled = false;
			this.buttonSetWindowsClock.Location = new System.Drawing.Point(18, 65);
			this.buttonSetWindowsClock.Name = "buttonSetWindowsClock";
			this.buttonSetWindowsClock.Size = new System.Drawing.Size(141, 23);
			this.buttonSetWindowsClock.TabIndex = 2;
			this.buttonSetWindowsClock.Text = "Set Windows Clock";
			this.buttonSetWindowsClock.UseVisualStyleBackColor = false;
			this.buttonSetWindowsClock.Visible = false;
			this.buttonSetWindowsClock.Click += new System.EventHandler(this.buttonSetWindowsClock_Click);
			// 
			// labelLocalTime
			// 
			this.labelLocalTime.AutoSize = true;
			this.labelLocalTime.Location = new System.Drawing.Point(82, 41);
			this.labelLocalTime.Name = "labelLocalTime";
			this.labelLocalTime.Size = new System.Drawing.Size(51, 13);
			this.labelLocalTime.TabIndex = 3;
			this.labelLocalTime.Text = "unknown";
			this.labelLocalTime.Visible = false;
			// 
			// labelLocalTimeLabel
			// 
			this.labelLocalTimeLabel.AutoSize = true;
			this.labelLocalTimeLabel.Location = new System.Drawing.Point(9, 41);
			this.labelLocalTimeLabel.Name = "labelLocalTimeLabel";
			this.labelLocalTimeLabel.Size = new System.Drawing.Size(59, 13);
			this.labelLocalTimeLabel.TabIndex = 2;
			this.labelLocalTimeLabel.Text = "Local Time";
			this.labelLocalTimeLabel.Visible = false;
			// 
			// labelGPSTime
			// 
			this.labelGPSTime.AutoSize = true;
			this.labelGPSTime.Location = new System.Drawing.Point(82, 19);
			this.labelGPSTime.Name = "labelGPSTime";
			this.labelGPSTime.Size = new System.Drawing.Size(51, 13);
			this.labelGPSTime.TabIndex = 1;
			this.labelGPSTime.Text = "unknown";
			// 
			// labelGPSTimeLabel
			// 
			this.labelGPSTimeLabel.AutoSize = true;
			this.labelGPSTimeLabel.Location = new System.Drawing.Point(10, 19);
			this.labelGPSTimeLabel.Name = "labelGPSTimeLabel";
			this.labelGPSTimeLabel.Size = new System.Drawing.Size(52, 13);
			this.labelGPSTimeLabel.TabIndex = 0;
			this.labelGPSTimeLabel.Text = "GPSTime";
			// 
			// groupBoxCurrentPosition
			// 
			this.groupBoxCurrentPosition.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxCurrentPosition.Controls.Add(this.labelCourse);
			this.groupBoxCurrentPosition.Controls.Add(this.labelCourseLabel);
			this.groupBoxCurrentPosition.Controls.Add(this.labelSpeed);
			this.groupBoxCurrentPosition.Controls.Add(this.labelSpeedLabel);
			this.groupBoxCurrentPosition.Controls.Add(this.labelAltitude);
			this.groupBoxCurrentPosition.Controls.Add(this.labelAltitudeLabel);
			this.groupBoxCurrentPosition.Controls.Add(this.labelLongitude);
			this.groupBoxCurrentPosition.Controls.Add(this.labelLongitudeLabel);
			this.groupBoxCurrentPosition.Controls.Add(this.labelLatitude);
			this.groupBoxCurrentPosition.Controls.Add(this.labelLatitudeLabel);
			this.groupBoxCurrentPosition.Location = new System.Drawing.Point(200, 7);
			this.groupBoxCurrentPosition.Name = "groupBoxCurrentPosition";
			this.groupBoxCurrentPosition.Size = new System.Drawing.Size(193, 146);
			this.groupBoxCurrentPosition.TabIndex = 12;
			this.groupBoxCurrentPosition.TabStop = false;
			this.groupBoxCurrentPosition.Text = "Current Position";
			// 
			// labelCourse
			// 
			this.labelCourse.AutoSize = true;
			this.labelCourse.Location = new System.Drawing.Point(82, 111);
			this.labelCourse.Name = "labelCourse";
			this.labelCourse.Size = new System.Drawing.Size(51, 13);
			this.labelCourse.TabIndex = 9;
			this.labelCourse.Text = "unknown";
			this.labelCourse.Visible = false;
			// 
			// labelCourseLabel
			// 
			this.labelCourseLabel.AutoSize = true;
			this.labelCourseLabel.Location = new System.Drawing.Point(6, 111);
			this.labelCourseLabel.Name = "labelCourseLabel";
			this.labelCourseLabel.Size = new System.Drawing.Size(70, 13);
			this.labelCourseLabel.TabIndex = 8;
			this.labelCourseLabel.Text = "Course (deg):";
			this.labelCourseLabel.Visible = false;
			// 
			// labelSpeed
			// 
			this.labelSpeed.AutoSize = true;
			this.labelSpeed.Location = new System.Drawing.Point(82, 91);
			this.labelSpeed.Name = "labelSpeed";
			this.labelSpeed.Size = new System.Drawing.Size(51, 13);
			this.labelSpeed.TabIndex = 7;
			this.labelSpeed.Text = "unknown";
			// 
			// labelSpeedLabel
			// 
			this.labelSpeedLabel.AutoSize = true;
			this.labelSpeedLabel.Location = new System.Drawing.Point(6, 91);
			this.labelSpeedLabel.Name = "labelSpeedLabel";
			this.labelSpeedLabel.Size = new System.Drawing.Size(68, 13);
			this.labelSpeedLabel.TabIndex = 6;
			this.labelSpeedLabel.Text = "Speed (kph):";
			// 
			// labelAltitude
			// 
			this.labelAltitude.AutoSize = true;
			this.labelAltitude.Location = new System.Drawing.Point(82, 69);
			this.labelAltitude.Name = "labelAltitude";
			this.labelAltitude.Size = new System.Drawing.Size(51, 13);
			this.labelAltitude.TabIndex = 5;
			this.labelAltitude.Text = "unknown";
			// 
			// labelAltitudeLabel
			// 
			this.labelAltitudeLabel.AutoSize = true;
			this.labelAltitudeLabel.Location = new System.Drawing.Point(6, 69);
			this.labelAltitudeLabel.Name = "labelAltitudeLabel";
			this.labelAltitudeLabel.Size = new System.Drawing.Size(62, 13);
			this.labelAltitudeLabel.TabIndex = 4;
			this.labelAltitudeLabel.Text = "Altitude (m):";
			// 
			// labelLongitude
			// 
			this.labelLongitude.AutoSize = true;
			this.labelLongitude.Location = new System.Drawing.Point(82, 47);
			this.labelLongitude.Name = "labelLongitude";
			this.labelLongitude.Size = new System.Drawing.Size(51, 13);
			this.labelLongitude.TabIndex = 3;
			this.labelLongitude.Text = "unknown";
			// 
			// labelLongitudeLabel
			// 
			this.labelLongitudeLabel.AutoSize = true;
			this.labelLongitudeLabel.Location = new System.Drawing.Point(6, 47);
			this.labelLongitudeLabel.Name = "labelLongitudeLabel";
			this.labelLongitudeLabel.Size = new System.Drawing.Size(57, 13);
			this.labelLongitudeLabel.TabIndex = 2;
			this.labelLongitudeLabel.Text = "Longitude:";
			// 
			// labelLatitude
			// 
			this.labelLatitude.AutoSize = true;
			this.labelLatitude.Location = new System.Drawing.Point(82, 25);
			this.labelLatitude.Name = "labelLatitude";
			this.labelLatitude.Size = new System.Drawing.Size(51, 13);
			this.labelLatitude.TabIndex = 1;
			this.labelLatitude.Text = "unknown";
			// 
			// labelLatitudeLabel
			// 
			this.labelLatitudeLabel.AutoSize = true;
			this.labelLatitudeLabel.Location = new System.Drawing.Point(6, 25);
			this.labelLatitudeLabel.Name = "labelLatitudeLabel";
			this.labelLatitudeLabel.Size = new System.Drawing.Size(48, 13);
			this.labelLatitudeLabel.TabIndex = 0;
			this.labelLatitudeLabel.Text = "Latitude:";
			// 
			// groupBoxGPSStatus
			// 
			this.groupBoxGPSStatus.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxGPSStatus.Controls.Add(this.LTORadioButton);
			this.groupBoxGPSStatus.Controls.Add(this.StandaloneRadioButton);
			this.groupBoxGPSStatus.Controls.Add(this.labelGPSMode);
			this.groupBoxGPSStatus.Controls.Add(this.labelReceiverStatus);
			this.groupBoxGPSStatus.Controls.Add(this.labelCOMPort);
			this.groupBoxGPSStatus.Controls.Add(this.buttonGPSOnOff);
			this.groupBoxGPSStatus.Controls.Add(this.labelGPSModeLabel);
			this.groupBoxGPSStatus.Controls.Add(this.labelReceiverStatusLabel);
			this.groupBoxGPSStatus.Controls.Add(this.labelCOMPortLabel);
			this.groupBoxGPSStatus.Location = new System.Drawing.Point(7, 7);
			this.groupBoxGPSStatus.Name = "groupBoxGPSStatus";
			this.groupBoxGPSStatus.Size = new System.Drawing.Size(186, 146);
			this.groupBoxGPSStatus.TabIndex = 11;
			this.groupBoxGPSStatus.TabStop = false;
			this.groupBoxGPSStatus.Text = "GPS status";
			// 
			// LTORadioButton
			// 
			this.LTORadioButton.AutoSize = true;
			this.LTORadioButton.Enabled = false;
			this.LTORadioButton.Location = new System.Drawing.Point(9, 123);
			this.LTORadioButton.Name = "LTORadioButton";
			this.LTORadioButton.Size = new System.Drawing.Size(46, 17);
			this.LTORadioButton.TabIndex = 8;
			this.LTORadioButton.Text = "LTO";
			this.LTORadioButton.UseVisualStyleBackColor = true;
			this.LTORadioButton.Visible = false;
			this.LTORadioButton.CheckedChanged += new System.EventHandler(this.LTORadioButton_CheckedChanged);
			// 
			// StandaloneRadioButton
			// 
			this.StandaloneRadioButton.AutoSize = true;
			this.StandaloneRadioButton.Checked = true;
			this.StandaloneRadioButton.Location = new System.Drawing.Point(9, 102);
			this.StandaloneRadioButton.Name = "StandaloneRadioButton";
			this.StandaloneRadioButton.Size = new System.Drawing.Size(79, 17);
			this.StandaloneRadioButton.TabIndex = 7;
			this.StandaloneRadioButton.TabStop = true;
			this.StandaloneRadioButton.Text = "Standalone";
			this.StandaloneRadioButton.UseVisualStyleBackColor = true;
			this.StandaloneRadioButton.Visible = false;
			this.StandaloneRadioButton.CheckedChanged += new System.EventHandler(this.StandaloneRadioButton_CheckedChanged);
			// 
			// labelGPSMode
			// 
			this.labelGPSMode.AutoSize = true;
			this.labelGPSMode.Location = new System.Drawing.Point(82, 79);
			this.labelGPSMode.Name = "labelGPSMode";
			this.labelGPSMode.Size = new System.Drawing.Size(51, 13);
			this.labelGPSMode.TabIndex = 6;
			this.labelGPSMode.Text = "unknown";
			// 
			// labelReceiverStatus
			// 
			this.labelReceiverStatus.AutoSize = true;
			this.labelReceiverStatus.Location = new System.Drawing.Point(82, 50);
			this.labelReceiverStatus.Name = "labelReceiverStatus";
			this.labelReceiverStatus.Size = new System.Drawing.Size(51, 13);
			this.labelReceiverStatus.TabIndex = 5;
			this.labelReceiverStatus.Text = "unknown";
			// 
			// labelCOMPort
			// 
			this.labelCOMPort.AutoSize = true;
			this.labelCOMPort.Location = new System.Drawing.Point(82, 25);
			this.labelCOMPort.Name = "labelCOMPort";
			this.labelCOMPort.Size = new System.Drawing.Size(51, 13);
			this.labelCOMPort.TabIndex = 4;
			this.labelCOMPort.Text = "unknown";
			// 
			// buttonGPSOnOff
			// 
			this.buttonGPSOnOff.BackColor = System.Drawing.Color.Gainsboro;
			this.buttonGPSOnOff.Location = new System.Drawing.Point(108, 111);
			this.buttonGPSOnOff.Name = "buttonGPSOnOff";
			this.buttonGPSOnOff.Size = new System.Drawing.Size(75, 23);
			this.buttonGPSOnOff.TabIndex = 3;
			this.buttonGPSOnOff.Text = "GPS On";
			this.buttonGPSOnOff.UseVisualStyleBackColor = false;
			this.buttonGPSOnOff.Click += new System.EventHandler(this.ClickButtonGPSOnOff);
			// 
			// labelGPSModeLabel
			// 
			this.labelGPSModeLabel.AutoSize = true;
			this.labelGPSModeLabel.Location = new System.Drawing.Point(5, 79);
			this.labelGPSModeLabel.Name = "labelGPSModeLabel";
			this.labelGPSModeLabel.Size = new System.Drawing.Size(62, 13);
			this.labelGPSModeLabel.TabIndex = 2;
			this.labelGPSModeLabel.Text = "GPS Mode:";
			// 
			// labelReceiverStatusLabel
			// 
			this.labelReceiverStatusLabel.AutoSize = true;
			this.labelReceiverStatusLabel.Location = new System.Drawing.Point(5, 50);
			this.labelReceiverStatusLabel.Name = "labelReceiverStatusLabel";
			this.labelReceiverStatusLabel.Size = new System.Drawing.Size(63, 13);
			this.labelReceiverStatusLabel.TabIndex = 1;
			this.labelReceiverStatusLabel.Text = "GPS status:";
			// 
			// labelCOMPortLabel
			// 
			this.labelCOMPortLabel.AutoSize = true;
			this.labelCOMPortLabel.Location = new System.Drawing.Point(5, 25);
			this.labelCOMPortLabel.Name = "labelCOMPortLabel";
			this.labelCOMPortLabel.Size = new System.Drawing.Size(56, 13);
			this.labelCOMPortLabel.TabIndex = 0;
			this.labelCOMPortLabel.Text = "COM Port:";
			// 
			// tabPageLog
			// 
			this.tabPageLog.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageLog.BackgroundImage")));
			this.tabPageLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageLog.Controls.Add(this.groupBoxNMEALog);
			this.tabPageLog.Location = new System.Drawing.Point(4, 22);
			this.tabPageLog.Name = "tabPageLog";
			this.tabPageLog.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageLog.Size = new System.Drawing.Size(399, 271);
			this.tabPageLog.TabIndex = 1;
			this.tabPageLog.Text = "Log";
			this.tabPageLog.UseVisualStyleBackColor = true;
			// 
			// groupBoxNMEALog
			// 
			this.groupBoxNMEALog.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxNMEALog.Controls.Add(this.buttonNMEALogSave);
			this.groupBoxNMEALog.Controls.Add(this.buttonNMEALogClear);
			this.groupBoxNMEALog.Controls.Add(this.textBoxNMEALog);
			this.groupBoxNMEALog.Location = new System.Drawing.Point(6, 6);
			this.groupBoxNMEALog.Name = "groupBoxNMEALog";
			this.groupBoxNMEALog.Size = new System.Drawing.Size(387, 249);
			this.groupBoxNMEALog.TabIndex = 40;
			this.groupBoxNMEALog.TabStop = false;
			this.groupBoxNMEALog.Text = "NMEA log";
			// 
			// buttonNMEALogSave
			// 
			this.buttonNMEALogSave.Location = new System.Drawing.Point(220, 219);
			this.buttonNMEALogSave.Name = "buttonNMEALogSave";
			this.buttonNMEALogSave.Size = new System.Drawing.Size(75, 23);
			this.buttonNMEALogSave.TabIndex = 2;
			this.buttonNMEALogSave.Text = "Save";
			this.buttonNMEALogSave.UseVisualStyleBackColor = true;
			this.buttonNMEALogSave.Click += new System.EventHandler(this.buttonNMEALogSave_Click);
			// 
			// buttonNMEALogClear
			// 
			this.buttonNMEALogClear.Location = new System.Drawing.Point(302, 219);
			this.buttonNMEALogClear.Name = "buttonNMEALogClear";
			this.buttonNMEALogClear.Size = new System.Drawing.Size(75, 23);
			this.buttonNMEALogClear.TabIndex = 1;
			this.buttonNMEALogClear.Text = "Clear";
			this.buttonNMEALogClear.UseVisualStyleBackColor = true;
			this.buttonNMEALogClear.Click += new System.EventHandler(this.buttonNMEALogClear_Click);
			// 
			// textBoxNMEALog
			// 
			this.textBoxNMEALog.BackColor = System.Drawing.Color.White;
			this.textBoxNMEALog.Location = new System.Drawing.Point(5, 18);
			this.textBoxNMEALog.Multiline = true;
			this.textBoxNMEALog.Name = "textBoxNMEALog";
			this.textBoxNMEALog.ReadOnly = true;
			this.textBoxNMEALog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNMEALog.Size = new System.Drawing.Size(376, 194);
			this.textBoxNMEALog.TabIndex = 0;
			// 
			// tabPageSetting
			// 
			this.tabPageSetting.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageSetting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageSetting.BackgroundImage")));
			this.tabPageSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageSetting.Controls.Add(this.groupBoxPreference);
			this.tabPageSetting.Controls.Add(this.groupBoxMapUrl);
			this.tabPageSetting.Controls.Add(this.groupBoxDisplayUnit);
			this.tabPageSetting.Location = new System.Drawing.Point(4, 22);
			this.tabPageSetting.Name = "tabPageSetting";
			this.tabPageSetting.Size = new System.Drawing.Size(399, 271);
			this.tabPageSetting.TabIndex = 2;
			this.tabPageSetting.Text = "Setting";
			this.tabPageSetting.UseVisualStyleBackColor = true;
			// 
			// groupBoxPreference
			// 
			this.groupBoxPreference.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxPreference.Controls.Add(this.checkBoxLTOHome);
			this.groupBoxPreference.Location = new System.Drawing.Point(4, 115);
			this.groupBoxPreference.Name = "groupBoxPreference";
			this.groupBoxPreference.Size = new System.Drawing.Size(391, 78);
			this.groupBoxPreference.TabIndex = 2;
			this.groupBoxPreference.TabStop = false;
			this.groupBoxPreference.Text = "Preference";
			this.groupBoxPreference.Visible = false;
			// 
			// checkBoxLTOHome
			// 
			this.checkBoxLTOHome.AutoSize = true;
			this.checkBoxLTOHome.Location = new System.Drawing.Point(16, 25);
			this.checkBoxLTOHome.Name = "checkBoxLTOHome";
			this.checkBoxLTOHome.Size = new System.Drawing.Size(224, 17);
			this.checkBoxLTOHome.TabIndex = 0;
			this.checkBoxLTOHome.Text = "Enable LTO Mode for Home Network only";
			this.checkBoxLTOHome.UseVisualStyleBackColor = true;
			this.checkBoxLTOHome.Visible = false;
			// 
			// groupBoxMapUrl
			// 
			this.groupBoxMapUrl.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxMapUrl.Controls.Add(this.labelGoogleMsg);
			this.groupBoxMapUrl.Controls.Add(this.textBoxGoogleUrl);
			this.groupBoxMapUrl.Controls.Add(this.labelhttp);
			this.groupBoxMapUrl.Location = new System.Drawing.Point(196, 7);
			this.groupBoxMapUrl.Name = "groupBoxMapUrl";
			this.groupBoxMapUrl.Size = new System.Drawing.Size(199, 102);
			this.groupBoxMapUrl.TabIndex = 1;
			this.groupBoxMapUrl.TabStop = false;
			this.groupBoxMapUrl.Text = "Google Url";
			// 
			// labelGoogleMsg
			// 
			this.labelGoogleMsg.Location = new System.Drawing.Point(46, 20);
			this.labelGoogleMsg.Name = "labelGoogleMsg";
			this.labelGoogleMsg.Size = new System.Drawing.Size(136, 27);
			this.labelGoogleMsg.TabIndex = 2;
			this.labelGoogleMsg.Text = "For English maps.google.com";
			this.labelGoogleMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// textBoxGoogleUrl
			// 
			this.textBoxGoogleUrl.Location = new System.Drawing.Point(42, 55);
			this.textBoxGoogleUrl.Name = "textBoxGoogleUrl";
			this.textBoxGoogleUrl.Size = new System.Drawing.Size(152, 20);
			this.textBoxGoogleUrl.TabIndex = 1;
			// 
			// labelhttp
			// 
			this.labelhttp.AutoSize = true;
			this.labelhttp.Location = new System.Drawing.Point(1, 55);
			this.labelhttp.Name = "labelhttp";
			this.labelhttp.Size = new System.Drawing.Size(38, 13);
			this.labelhttp.TabIndex = 0;
			this.labelhttp.Text = "http://";
			// 
			// groupBoxDisplayUnit
			// 
			this.groupBoxDisplayUnit.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxDisplayUnit.Controls.Add(this.radioButtonMetric);
			this.groupBoxDisplayUnit.Controls.Add(this.radioButtonImperial);
			this.groupBoxDisplayUnit.Location = new System.Drawing.Point(4, 7);
			this.groupBoxDisplayUnit.Name = "groupBoxDisplayUnit";
			this.groupBoxDisplayUnit.Size = new System.Drawing.Size(185, 102);
			this.groupBoxDisplayUnit.TabIndex = 0;
			this.groupBoxDisplayUnit.TabStop = false;
			this.groupBoxDisplayUnit.Text = "Display Unit";
			// 
			// radioButtonMetric
			// 
			this.radioButtonMetric.AutoSize = true;
			this.radioButtonMetric.Location = new System.Drawing.Point(20, 59);
			this.radioButtonMetric.Name = "radioButtonMetric";
			this.radioButtonMetric.Size = new System.Drawing.Size(54, 17);
			this.radioButtonMetric.TabIndex = 1;
			this.radioButtonMetric.Text = "Metric";
			this.radioButtonMetric.UseVisualStyleBackColor = true;
			this.radioButtonMetric.CheckedChanged += new System.EventHandler(this.radioButtonMetric_CheckedChanged);
			// 
			// radioButtonImperial
			// 
			this.radioButtonImperial.AutoSize = true;
			this.radioButtonImperial.Checked = true;
			this.radioButtonImperial.Location = new System.Drawing.Point(20, 30);
			this.radioButtonImperial.Name = "radioButtonImperial";
			this.radioButtonImperial.Size = new System.Drawing.Size(61, 17);
			this.radioButtonImperial.TabIndex = 0;
			this.radioButtonImperial.TabStop = true;
			this.radioButtonImperial.Text = "Imperial";
			this.radioButtonImperial.UseVisualStyleBackColor = true;
			this.radioButtonImperial.CheckedChanged += new System.EventHandler(this.radioButtonImperial_CheckedChanged);
			// 
			// tabPageSearch
			// 
			this.tabPageSearch.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageSearch.BackgroundImage")));
			this.tabPageSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageSearch.Controls.Add(this.groupBoxSearch);
			this.tabPageSearch.Location = new System.Drawing.Point(4, 22);
			this.tabPageSearch.Name = "tabPageSearch";
			this.tabPageSearch.Size = new System.Drawing.Size(399, 271);
			this.tabPageSearch.TabIndex = 3;
			this.tabPageSearch.Text = "Search";
			this.tabPageSearch.UseVisualStyleBackColor = true;
			// 
			// groupBoxSearch
			// 
			this.groupBoxSearch.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxSearch.Controls.Add(this.groupBoxSearchCriteria);
			this.groupBoxSearch.Location = new System.Drawing.Point(7, 7);
			this.groupBoxSearch.Name = "groupBoxSearch";
			this.groupBoxSearch.Size = new System.Drawing.Size(387, 249);
			this.groupBoxSearch.TabIndex = 0;
			this.groupBoxSearch.TabStop = false;
			this.groupBoxSearch.Text = "Search";
			// 
			// groupBoxSearchCriteria
			// 
			this.groupBoxSearchCriteria.Controls.Add(this.labelManualSearch);
			this.groupBoxSearchCriteria.Controls.Add(this.buttonShowInGoogleMap);
			this.groupBoxSearchCriteria.Controls.Add(this.textBoxSearch);
			this.groupBoxSearchCriteria.Controls.Add(this.comboBoxSearch);
			this.groupBoxSearchCriteria.Location = new System.Drawing.Point(14, 19);
			this.groupBoxSearchCriteria.Name = "groupBoxSearchCriteria";
			this.groupBoxSearchCriteria.Size = new System.Drawing.Size(172, 187);
			this.groupBoxSearchCriteria.TabIndex = 0;
			this.groupBoxSearchCriteria.TabStop = false;
			this.groupBoxSearchCriteria.Text = "Search Criteria";
			// 
			// labelManualSearch
			// 
			this.labelManualSearch.AutoSize = true;
			this.labelManualSearch.Location = new System.Drawing.Point(5, 66);
			this.labelManualSearch.Name = "labelManualSearch";
			this.labelManualSearch.Size = new System.Drawing.Size(79, 13);
			this.labelManualSearch.TabIndex = 14;
			this.labelManualSearch.Text = "Manual Search";
			// 
			// buttonShowInGoogleMap
			// 
			this.buttonShowInGoogleMap.BackColor = System.Drawing.Color.Gainsboro;
			this.buttonShowInGoogleMap.Enabled = false;
			this.buttonShowInGoogleMap.Location = new System.Drawing.Point(19, 135);
			this.buttonShowInGoogleMap.Name = "buttonShowInGoogleMap";
			this.buttonShowInGoogleMap.Size = new System.Drawing.Size(130, 23);
			this.buttonShowInGoogleMap.TabIndex = 10;
			this.buttonShowInGoogleMap.Text = "Search On Map";
			this.buttonShowInGoogleMap.UseVisualStyleBackColor = false;
			this.buttonShowInGoogleMap.Click += new System.EventHandler(this.buttonShowInGoogleMap_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(6, 85);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(157, 20);
			this.textBoxSearch.TabIndex = 13;
			// 
			// comboBoxSearch
			// 
			this.comboBoxSearch.FormattingEnabled = true;
			this.comboBoxSearch.Location = new System.Drawing.Point(6, 28);
			this.comboBoxSearch.Name = "comboBoxSearch";
			this.comboBoxSearch.Size = new System.Drawing.Size(157, 21);
			this.comboBoxSearch.Sorted = true;
			this.comboBoxSearch.TabIndex = 12;
			// 
			// tabPageDebug
			// 
			this.tabPageDebug.BackgroundImage = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.background2;
			this.tabPageDebug.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageDebug.Controls.Add(this.groupBoxDebug);
			this.tabPageDebug.Location = new System.Drawing.Point(4, 22);
			this.tabPageDebug.Name = "tabPageDebug";
			this.tabPageDebug.Size = new System.Drawing.Size(399, 271);
			this.tabPageDebug.TabIndex = 4;
			this.tabPageDebug.Text = "Debug";
			this.tabPageDebug.UseVisualStyleBackColor = true;
			// 
			// groupBoxDebug
			// 
			this.groupBoxDebug.Controls.Add(this.checkBoxEnableDebugging);
			this.groupBoxDebug.Location = new System.Drawing.Point(14, 14);
			this.groupBoxDebug.Name = "groupBoxDebug";
			this.groupBoxDebug.Size = new System.Drawing.Size(183, 89);
			this.groupBoxDebug.TabIndex = 0;
			this.groupBoxDebug.TabStop = false;
			this.groupBoxDebug.Text = "Debug";
			// 
			// checkBoxEnableDebugging
			// 
			this.checkBoxEnableDebugging.AutoSize = true;
			this.checkBoxEnableDebugging.Location = new System.Drawing.Point(11, 36);
			this.checkBoxEnableDebugging.Name = "checkBoxEnableDebugging";
			this.checkBoxEnableDebugging.Size = new System.Drawing.Size(114, 17);
			this.checkBoxEnableDebugging.TabIndex = 2;
			this.checkBoxEnableDebugging.Text = "Enable Debugging";
			this.checkBoxEnableDebugging.UseVisualStyleBackColor = true;
			this.checkBoxEnableDebugging.CheckedChanged += new System.EventHandler(this.checkBoxEnableDebugging_CheckedChanged);
			// 
			// groupBoxSatellite
			// 
			this.groupBoxSatellite.Location = new System.Drawing.Point(18, 309);
			this.groupBoxSatellite.Name = "groupBoxSatellite";
			this.groupBoxSatellite.Size = new System.Drawing.Size(186, 10);
			this.groupBoxSatellite.TabIndex = 38;
			this.groupBoxSatellite.TabStop = false;
			this.groupBoxSatellite.Text = "Satellite Position";
			this.groupBoxSatellite.Visible = false;
			// 
			// groupBoxSignalStrength
			// 
			this.groupBoxSignalStrength.Location = new System.Drawing.Point(215, 311);
			this.groupBoxSignalStrength.Name = "groupBoxSignalStrength";
			this.groupBoxSignalStrength.Size = new System.Drawing.Size(193, 10);
			this.groupBoxSignalStrength.TabIndex = 39;
			this.groupBoxSignalStrength.TabStop = false;
			this.groupBoxSignalStrength.Text = "Signal Quality";
			this.groupBoxSignalStrength.Visible = false;
			// 
			// GPSMainView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(421, 405);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "GPSMainView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "GPS";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPSMainView_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GPSMainView_KeyDown);
			this.PanelBody.ResumeLayout(false);
			this.tabControlGPS.ResumeLayout(false);
			this.tabPageGPS.ResumeLayout(false);
			this.groupBoxMap.ResumeLayout(false);
			this.groupBoxGPSTime.ResumeLayout(false);
			this.groupBoxGPSTime.PerformLayout();
			this.groupBoxCurrentPosition.ResumeLayout(false);
			this.groupBoxCurrentPosition.PerformLayout();
			this.groupBoxGPSStatus.ResumeLayout(false);
			this.groupBoxGPSStatus.PerformLayout();
			this.tabPageLog.ResumeLayout(false);
			this.groupBoxNMEALog.ResumeLayout(false);
			this.groupBoxNMEALog.PerformLayout();
			this.tabPageSetting.ResumeLayout(false);
			this.groupBoxPreference.ResumeLayout(false);
			this.groupBoxPreference.PerformLayout();
			this.groupBoxMapUrl.ResumeLayout(false);
			this.groupBoxMapUrl.PerformLayout();
			this.groupBoxDisplayUnit.ResumeLayout(false);
			this.groupBoxDisplayUnit.PerformLayout();
			this.tabPageSearch.ResumeLayout(false);
			this.groupBoxSearch.ResumeLayout(false);
			this.groupBoxSearchCriteria.ResumeLayout(false);
			this.groupBoxSearchCriteria.PerformLayout();
			this.tabPageDebug.ResumeLayout(false);
			this.groupBoxDebug.ResumeLayout(false);
			this.groupBoxDebug.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonAdvanced;
		private System.Windows.Forms.TabControl tabControlGPS;
		private System.Windows.Forms.TabPage tabPageGPS;
		private System.Windows.Forms.GroupBox groupBoxGPSTime;
		private System.Windows.Forms.Button buttonSetWindowsClock;
		private System.Windows.Forms.Label labelGPSTime;
		private System.Windows.Forms.Label labelGPSTimeLabel;
		private System.Windows.Forms.GroupBox groupBoxCurrentPosition;
		private System.Windows.Forms.Label labelCourse;
		private System.Windows.Forms.Label labelCourseLabel;
		private System.Windows.Forms.Label labelSpeed;
		private System.Windows.Forms.Label labelSpeedLabel;
		private System.Windows.Forms.Label labelAltitude;
		private System.Windows.Forms.Label labelAltitudeLabel;
		private System.Windows.Forms.Label labelLongitude;
		private System.Windows.Forms.Label labelLongitudeLabel;
		private System.Windows.Forms.Label labelLatitude;
		private System.Windows.Forms.Label labelLatitudeLabel;
		private System.Windows.Forms.GroupBox groupBoxGPSStatus;
		private System.Windows.Forms.RadioButton LTORadioButton;
		private System.Windows.Forms.RadioButton StandaloneRadioButton;
		private System.Windows.Forms.Label labelGPSMode;
		private System.Windows.Forms.Label labelReceiverStatus;
		private System.Windows.Forms.Label labelCOMPort;
		private System.Windows.Forms.Button buttonGPSOnOff;
		private System.Windows.Forms.Label labelGPSModeLabel;
		private System.Windows.Forms.Label labelReceiverStatusLabel;
		private System.Windows.Forms.Label labelCOMPortLabel;
		private System.Windows.Forms.TabPage tabPageLog;
		private System.Windows.Forms.GroupBox groupBoxMap;
		private System.Windows.Forms.LinkLabel linkGoogleMap;
		private System.Windows.Forms.TabPage tabPageSetting;
		private System.Windows.Forms.GroupBox groupBoxDisplayUnit;
		private System.Windows.Forms.RadioButton radioButtonMetric;
		private System.Windows.Forms.RadioButton radioButtonImperial;
		private System.Windows.Forms.TabPage tabPageSearch;
		private System.Windows.Forms.GroupBox groupBoxSearch;
		private System.Windows.Forms.Button buttonGoogleMap;
		private System.Windows.Forms.GroupBox groupBoxSignalStrength;
		private System.Windows.Forms.GroupBox groupBoxSatellite;
		private System.Windows.Forms.GroupBox groupBoxNMEALog;
		private System.Windows.Forms.Button buttonNMEALogSave;
		private System.Windows.Forms.Button buttonNMEALogClear;
		private System.Windows.Forms.TextBox textBoxNMEALog;
		private System.Windows.Forms.GroupBox groupBoxSearchCriteria;
		private System.Windows.Forms.Button buttonShowInGoogleMap;
		private System.Windows.Forms.ComboBox comboBoxSearch;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelLocalTimeLabel;
		private System.Windows.Forms.Label labelLocalTime;
		private System.Windows.Forms.GroupBox groupBoxMapUrl;
		private System.Windows.Forms.Label labelhttp;
		private System.Windows.Forms.TextBox textBoxGoogleUrl;
		private System.Windows.Forms.Label labelGoogleMsg;
		private System.Windows.Forms.GroupBox groupBoxPreference;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox checkBoxLTOHome;
		private System.Windows.Forms.Label labelManualSearch;
		private System.Windows.Forms.TabPage tabPageDebug;
		private System.Windows.Forms.GroupBox groupBoxDebug;
		private System.Windows.Forms.CheckBox checkBoxEnableDebugging;
	}
}
