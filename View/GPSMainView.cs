/*
 * Shows the state of a GPS receiver, taken from an IGPSMainPresenter, in a tabbed dialog, and
 * sends user choices back to that presenter. The constructor builds the controls, sets the
 * localized text, wires the key handlers and applies the theme. Start shows the form and copies
 * the presenter's settings into the controls. DataUpdate then refreshes every label and enables or
 * disables controls from the presenter's current values. Synchronize and SynchronizeLog use Invoke
 * so that DataUpdate and LogUpdate run on the thread that owns the controls. The map buttons build
 * a maps URL from the decimal coordinates and the host typed on the Setting tab, and open it with
 * Process.Start.
 */
namespace Gardetix.TeldaLor.Pcsw.View
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Drawing;
	using System.Windows.Forms;
	using Gardetix.TeldaLor.Pcsw.Presenter;
	using Gardetix.TeldaLor.Pcsw.Card;
	using Log = Gardetix.TeldaLor.Pcsw.Presenter.Log;

	public partial class GPSMainView : BlankForm, IGPSMainView
	{
		#region ----Member Varibles----

		/// <summary>
		/// Presenter that supplies every displayed value and receives every user action; the
		/// constructor assigns it once.
		/// </summary>
		IGPSMainPresenter myPresenter ;
		/// <summary>
		/// Receiver status copied in Start and when the on/off button is clicked; DataUpdate
		/// compares the live status with it to decide whether to re-enable that button.
		/// </summary>
		GPSStatus myReceiverStatus ;
		/// <summary>
		/// DataUpdate holds this lock for the whole refresh, so two refreshes cannot interleave
		/// their control writes.
		/// </summary>
		private static Object myLockObject;
		#endregion

		#region ----Construction----

		/// <summary>
		/// The order is required: the presenter must be stored before SetLocalizableResources reads
		/// its unit setting, and InitializeComponent must create the controls before any of them
		/// are given text or colors.
		/// </summary>
		public GPSMainView(IGPSMainPresenter presenter)
		{
			myLockObject = new Object();
			myPresenter = presenter;

			InitializeComponent();

			SetLocalizableResources();
			AddEventHandlers();
			LoadTheme();
		}

		/// <summary>
		/// Adds Event Handlers.
		/// Adds the KeyDown event handler to all the needed forms and components, if present
		/// </summary>
		private void AddEventHandlers()
		{
			///Main Tab Control
			tabControlGPS.KeyDown += new KeyEventHandler(GPSMainView_KeyDown);
			///Advanced Button
			buttonAdvanced.KeyDown += new KeyEventHandler(GPSMainView_KeyDown);
			///Close Button
			buttonClose.KeyDown += new KeyEventHandler(GPSMainView_KeyDown);
		}

		/// <summary>
		/// Set the localizable resources.
		/// </summary>
		private void SetLocalizableResources()
		{
			// Runs from the constructor and again on every tab selection. Metric gives the meter
			// and km/h suffixes; any other unit gives feet and mi/h. For example, Metric yields
			// the altitude text followed by "(", the meter text and "):".
			if(myPresenter.GPSUnitSettings == GPSUserSettings.GPSUnitSettingType.Metric)
			{
				labelAltitudeLabel.Text = Resources.GPSViews.GPSMainView_Label_Altitude + "("+Resources.GPSViews.GPSMainView_Label_Meter+"):";
			}
			else
			{
				labelAltitudeLabel.Text = Resources.GPSViews.GPSMainView_Label_Altitude + "("+Resources.GPSViews.GPSMainView_Label_Feet+"):";
			}

			if(myPresenter.GPSUnitSettings == GPSUserSettings.GPSUnitSettingType.Metric)
			{
				labelSpeedLabel.Text  = Resources.GPSViews.GPSMainView_Label_Speed + "("+Resources.GPSViews.GPSMainView_Label_KMH+"):";
			}
			else
			{
				labelSpeedLabel.Text  = Resources.GPSViews.GPSMainView_Label_Speed + "("+Resources.GPSViews.GPSMainView_Label_MIH+"):";
			}
			labelCOMPortLabel.Text    = Resources.GPSViews.GPSMainView_Label_COMPort;
			labelGPSModeLabel.Text    = Resources.GPSViews.GPSMainView_Label_GPSMode;
			labelReceiverStatusLabel.Text = Resources.GPSViews.GPSMainView_Label_ReceiverStatus;
			labelGPSTimeLabel.Text    = Resources.GPSViews.GPSMainView_Label_GPSTime;
			labelLatitudeLabel.Text   = Resources.GPSViews.GPSMainView_Label_Latitude;
			labelLongitudeLabel.Text  = Resources.GPSViews.GPSMainView_Label_Longitude;
			labelCourseLabel.Text     = Resources.GPSViews.GPSMainView_Label_Course;
			buttonClose.Text          = Resources.GPSViews.GPSMainView_Button_Close;
			StandaloneRadioButton.Text = Resources.GPSViews.GPSMainView_RadioButton_Standalone;
			LTORadioButton.Text        = Resources.GPSViews.GPSMainView_RadioButton_LTO;

			radioButtonImperial.Text  = Resources.GPSViews.GPSMainView_Radio_Imperial;
			radioButtonMetric.Text    = Resources.GPSViews.GPSMainView_Radio_Metric;

			groupBoxGPSStatus.Text       = Resources.GPSViews.GPSMainView_GroupBox_GPSStatus;
			groupBoxCurrentPosition.Text = Resources.GPSViews.GPSMainView_GroupBox_CurrentPosition;
			groupBoxGPSTime.Text         = Resources.GPSViews.GPSMainView_GroupBox_GPSTime;
			groupBoxMap.Text             = Resources.GPSViews.GPSMainView_GroupBox_Map;
			groupBoxNMEALog.Text         = Resources.GPSViews.GPSMainView_GroupBox_NMEALog;
			groupBoxDisplayUnit.Text     = Resources.GPSViews.GPSMainView_GroupBox_DisplayUnit;

			buttonNMEALogClear.Text = Resources.GPSViews.GPSMainView_Button_Clear;
			buttonNMEALogSave.Text = Resources.GPSViews.GPSMainView_Button_Save;
			buttonGoogleMap.Text = Resources.GPSViews.GPSMainView_Button_GoogleMap;

			tabPageGPS.Text              = Resources.GPSViews.GPSMainView_TabPage_GPS;
			tabPageLog.Text              = Resources.GPSViews.GPSMainView_TabPage_Log;

			tabPageSearch.Text              = Resources.GPSViews.GPSMainView_TabPage_Search;
			tabPageSetting.Text              = Resources.GPSViews.GPSMainView_TabPage_Setting;
			groupBoxSearch.Text = Resources.GPSViews.GPSMainView_GroupBox_Search;
			groupBoxSearchCriteria.Text = Resources.GPSViews.GPSMainView_GroupBox_SearchCriteria;

			buttonShowInGoogleMap.Text = Resources.GPSViews.GPSMainView_Button_Show_In_Google_Map;

			groupBoxMapUrl.Text = Resources.GPSViews.GPSMainView_GroupBox_MapURL;

			labelGoogleMsg.Text = Resources.GPSViews.GPSMainView_Label_MapURL;

			//Preference
			groupBoxPreference.Text = Resources.GPSViews.GPSMainView_GroupBox_Preference;
			checkBoxLTOHome.Text = Resources.GPSViews.GPSMainView_CheckBox_LTOHome;
			checkBoxEnableDebugging.Text = Resources.GPSViews.GPSMainView_CheckBox_Enable_Debugging;
			labelManualSearch.Text = Resources.GPSViews.GPSMainView_Label_ManualSearch;

			//Debug Tab
			tabPageDebug.Text = Resources.GPSViews.GPSMainView_TabPage_Debug;
			groupBoxDebug.Text = Resources.GPSViews.GPSMainView_GroupBox_Debug;

			// The list is cleared first because this method runs on each tab switch; without the
			// Clear the items would pile up. The combo is Sorted, so the items appear in
			// alphabetical order of the translated text, not in the order added. SelectedIndex 0
			// therefore selects the alphabetically first entry.
			comboBoxSearch.Items.Clear();
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Airports);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem__Amusement_Parks);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Arenas);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Auto_Services);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Banks);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Campgrounds);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Cinemas);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Convention_Centers);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Galleries);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Gas_Stations);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Golf_Courses);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Hotels);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Motels);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Libraries);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Marinas);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Museums);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Nightclubs);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Parkings);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Poloce_Station);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Pubs);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Rental_Cars);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Restatrants);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Schools);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Subway_Stations);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Stadiums);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Taverns);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Theaters);
			comboBoxSearch.Items.Add(Resources.GPSViews.GPSMainView_ListItem_Train_Stations);
			comboBoxSearch.SelectedIndex=0; 
		}
		#endregion

		#region ----Loading Themes----

		/// <summary>
		/// Images are applied first and colors after, so a set background color can remove the
		/// panel's background image.
		/// </summary>
		private void LoadTheme()
		{
			LoadThemeImages();
			LoadThemeColors();
		}

		private void LoadThemeImages()
		{	
			// The form icon is replaced only when the theme supplies one; otherwise the existing
			// icon stays.
			if(myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
			{
				this.Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;
			}
		
			// Calls the one-argument LoadTheme overload with the theme object, not this
			// parameterless method.
			this.LoadTheme(myPresenter.PresenterCore.Theme);
		}

		private void LoadThemeColors()
		{
			//if background color is set, remove image
			if(myPresenter.PresenterCore.Theme.ColorAllViewBackground != myPresenter.PresenterCore.Theme.ColorNull)
			{
				// A background color other than ColorNull clears the panel image so the color can
				// show through.
				this.PanelBody.BackgroundImage = null;
			}

			//add color to component
			myPresenter.PresenterCore.Theme.AddColorToForm(this);
			///TextBoxes
			myPresenter.PresenterCore.Theme.AddColorToTextBox(this.textBoxNMEALog);
			myPresenter.PresenterCore.Theme.AddColorToTextBox(this.textBoxGoogleUrl);
			myPresenter.PresenterCore.Theme.AddColorToTextBox(this.textBoxSearch);
			///ComboBox
			myPresenter.PresenterCore.Theme.AddColorToComboBox(this.comboBoxSearch);
		
			//add color to button
			myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonGPSOnOff);
			myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonSetWindowsClock);
			myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonGoogleMap);
			myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonNMEALogSave);
			myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonNMEALogClear);
			myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonShowInGoogleMap);
			myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonAdvanced);
			myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonClose);

			///TabPage
			myPresenter.PresenterCore.Theme.AddColorToTabPage(this.tabPageGPS);
			myPresenter.PresenterCore.Theme.AddColorToTabPage(this.tabPageLog);
			myPresenter.PresenterCore.Theme.AddColorToTabPage(this.tabPageSearch);
			myPresenter.PresenterCore.Theme.AddColorToTabPage(this.tabPageSetting);
		}
		#endregion

		#region ----Service Methods ----
		public void Start() 
		{
			#region  ----To Show and Activate form----
			// A hidden form is first centered on the main view by the presenter and then shown. A
			// visible form only has its minimized state restored and is then activated.
			if(this.Visible == false)
			{
				myPresenter.CenterOnMainView();
				this.Show();
			}
			if(this.WindowState == FormWindowState.Minimized) 
			{ 
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
			#endregion

			#region  ----To update the form according of presenter----
			// Snapshot taken before DataUpdate runs, so the on/off button logic starts from the
			// current status.
			myReceiverStatus = myPresenter.ReceiverStatus;

			// Checking a radio button here also raises its CheckedChanged handler, which writes
			// the same mode back to the presenter.
			if(myPresenter.GPSSelectedMode == GPSMode.Standalone)
			{
				StandaloneRadioButton.Checked = true;
			}

			if(myPresenter.GPSSelectedMode == GPSMode.LTO)
			{
				LTORadioButton.Checked = true;
			}

			textBoxGoogleUrl.Text = myPresenter.GoogleMapsPrefix;
			this.checkBoxEnableDebugging.Checked = myPresenter.EnableDebugging;
			// The Debug tab is removed on each Start. Ctrl+Shift+D in GPSMainView_KeyDown puts it
			// back when the presenter allows it.
			this.tabControlGPS.TabPages.Remove(this.tabPageDebug);

			checkBoxLTOHome.Checked = myPresenter.LTOForHomeOnly;
			// Called directly, not through Synchronize, because Start runs on the form's own
			// thread.
			DataUpdate();
			#endregion
		}

		public void Stop()
		{
			#region  ----To Close form----
			// Closing raises GPSMainView_FormClosing, which stores the LTO preference and the map
			// host in the presenter.
			this.Close();
			#endregion
		}

		public void Synchronize()
		{
			try
			{
				// Invoke blocks until DataUpdate has run on the thread that owns the button. Any
				// exception from Invoke, for example after the form's handle is gone, is discarded
				// so the caller carries on.
				buttonGPSOnOff.Invoke(new SetFunction(this.DataUpdate));
			}
			catch 
			{
			}
		}

		public void SynchronizeLog()
		{
			try
			{
				// Same marshalling as Synchronize, but it only appends the latest NMEA sentence
				// instead of doing a full refresh.
				textBoxNMEALog.Invoke(new SetFunction(this.LogUpdate));
			}
			catch 
			{
			}
		}

		#endregion

		#region ----Data Synchronizing Methods ----

		//this methods will have only in view
		private void DataUpdate()
		{
			lock (myLockObject)
			{
				try
				{
					#region  ----To Update Information in form according to presenter ----

					// The unit suffixes are rebuilt on each refresh, so a unit change made on the
					// Setting tab shows up in the labels on the next update.
					if(myPresenter.GPSUnitSettings == GPSUserSettings.GPSUnitSettingType.Metric)
					{
						labelAltitudeLabel.Text = Resources.GPSViews.GPSMainView_Label_Altitude + "("+Resources.GPSViews.GPSMainView_Label_Meter+"):";
					}
					else
					{
						labelAltitudeLabel.Text = Resources.GPSViews.GPSMainView_Label_Altitude + "("+Resources.GPSViews.GPSMainView_Label_Feet+"):";
					}

					if(myPresenter.GPSUnitSettings == GPSUserSettings.GPSUnitSettingType.Metric)
					{
						labelSpeedLabel.Text  = Resources.GPSViews.GPSMainView_Label_Speed + "("+Resources.GPSViews.GPSMainView_Label_KMH+"):";
					}
					else
					{
						labelSpeedLabel.Text  = Resources.GPSViews.GPSMainView_Label_Speed + "("+Resources.GPSViews.GPSMainView_Label_MIH+"):";
					}

					labelCOMPort.Text         = myPresenter.COMPort;
					// The GPS code gives nothing for the texts' {0}.
					labelReceiverStatus.Text  = string.Format(DataTranslation.GPSStatusText(myPresenter.ReceiverStatus), string.Empty);
					labelGPSMode.Text         = string.Format(DataTranslation.GPSModeText(myPresenter.GPSMode), string.Empty);
					// Each coordinate shows the presenter's position text, then a space, then its
					// DD MM SS form.
					labelLatitude.Text        = myPresenter.LatitudePosition+" "+myPresenter.DDMMSSLatitude;
					labelLongitude.Text       = myPresenter.LongitudePosition+" "+myPresenter.DDMMSSLongitude;
					labelAltitude.Text        = myPresenter.Altitude;
					labelCourse.Text          = myPresenter.Course;
					labelSpeed.Text           = myPresenter.Speed;

					labelGPSTime.Text         = myPresenter.GPSTimeHHMMSS;
					
					buttonClose.Text          = Resources.GPSViews.GPSMainView_Button_Close;

					//Radio buttons
					if(myPresenter.GPSUnitSettings == GPSUserSettings.GPSUnitSettingType.Imperial)
					{
						// Checking one radio button in the group unchecks the other. Its
						// CheckedChanged handler then writes the same unit back to
						// GPSUnitSettings.
						radioButtonImperial.Checked = true;
					}
					else
					{
						radioButtonMetric.Checked = true;
					}

					//enable disable google map button
					if(myPresenter.GoogleMapStatus)
					{
						// Both the current-position map button and the search button follow the
						// presenter's GoogleMapStatus together.
						buttonGoogleMap.Enabled = true;
						buttonShowInGoogleMap.Enabled = true;
					}
					else
					{
						buttonGoogleMap.Enabled = false;
						buttonShowInGoogleMap.Enabled = false;
					}

					//Set clock button
					if(myPresenter.ReceiverStatus == GPSStatus.LockedAndTracking)
					{
						// Enabled only while the receiver reports LockedAndTracking.
						buttonSetWindowsClock.Enabled = true;
					}
					else
					{
						buttonSetWindowsClock.Enabled = false;
					}

					if(myPresenter.GPSButtonShowOn ==true)
					{
						buttonGPSOnOff.Text       = Resources.GPSViews.GPSMainView_Button_GPSOn;

						// This reads the button's Enabled state from the previous refresh, because
						// the button itself is re-evaluated further down. LTO stays selectable
						// when the registration is Home or the home-only box is unchecked. Any
						// other registration with the box checked disables and unchecks LTO.
						if ( (buttonGPSOnOff.Enabled == true) || (myPresenter.GPSMode == GPSMode.Disabled))
						{
							StandaloneRadioButton.Enabled = true;
							if (myPresenter.Registration == RegistrationType.Home || checkBoxLTOHome.Checked == false)
							{
								LTORadioButton.Enabled = true;
							}
							else
							{
								LTORadioButton.Enabled = false;
								LTORadioButton.Checked = false;
							}
						}

					}
					else
					{
						// In this branch both mode radios are locked, so the mode cannot change
						// while the button offers to turn the GPS off.
						buttonGPSOnOff.Text       = Resources.GPSViews.GPSMainView_Button_GPSOff;
						StandaloneRadioButton.Enabled = false;
						LTORadioButton.Enabled = false;
					}

					///Enable GPS Button
					if(myPresenter.IsRadioOn == true)
					{
						// After a click, the button stays disabled until the receiver status
						// differs from the snapshot or the presenter clears GPSOnOffButtonClick.
						// Example: click at status X, then a refresh with X and the flag still set
						// leaves it disabled; a later status Y enables it. If neither condition
						// holds, Enabled is left as it was.
						if( myPresenter.ReceiverStatus != myReceiverStatus || myPresenter.GPSOnOffButtonClick == false)
							buttonGPSOnOff.Enabled = true;			
					}
					else
					{
						buttonGPSOnOff.Enabled = false;	
					}

					//Reset LTO
					if(myPresenter.GPSMode == GPSMode.Standalone)
					{
						// The mode the receiver actually reports overrides the user's pick. A mode
						// that is neither Standalone nor LTO leaves the radios as they are.
						StandaloneRadioButton.Checked = true;
					}

					if(myPresenter.GPSMode == GPSMode.LTO)
					{
						LTORadioButton.Checked = true;
					}
						
					#endregion
					// Each full refresh also appends the latest NMEA sentence.
					LogUpdate();
				}
				catch(Exception ex)
				{
					// An exception here is only logged, so the controls written before the failure
					// keep their new values.
					Log.View("Exception : DataUpdate " + ex.ToString());
				}
			}
		}

		
		private void LogUpdate()
		{
			try
			{
				// A null sentence appends nothing. The text is appended as is, with no separator
				// added, and it accumulates until Clear is pressed.
				if(myPresenter.LatestNMEASentence != null)
				{
					textBoxNMEALog.AppendText(myPresenter.LatestNMEASentence);
				}
			}
			catch(Exception ex)
			{
					Log.View("Exception : LogUpdate " + ex.ToString());
			}
		}


		public void CheckLTOForHome()
		{
			// Disables and unchecks LTO only when the home-only box is unchecked and the
			// registration is Unknown.
			if (checkBoxLTOHome.Checked == false && myPresenter.Registration == RegistrationType.Unknown)
			{
				LTORadioButton.Enabled = false;
				LTORadioButton.Checked = false;
			}
		}

		#endregion

		#region ----Methods for user actions----

		public void ClickButtonClose(object sender, FormClosingEventArgs e)
		{
			Log.View("GPSView ClickButtonClose");
			// Forwards to the presenter's ClickButtonClose, the same call that buttonClose_Click
			// makes.
			myPresenter.ClickButtonClose();
		}

		public void ClickButtonGPSOnOff(object sender, EventArgs e)
		{
			// Marks the click as pending, then locks the radios and the button, then takes the
			// status snapshot. DataUpdate relies on this snapshot to keep the button disabled
			// until the receiver status changes.
			myPresenter.GPSOnOffButtonClick = true;
			StandaloneRadioButton.Enabled = false;
			LTORadioButton.Enabled = false;
			buttonGPSOnOff.Enabled = false;
			myReceiverStatus = myPresenter.ReceiverStatus;
	
			Log.View("GPSView ClickButtonGPSOnOff");
			// The LTO radio's checked state tells the presenter which mode to start in.
			myPresenter.ClickButtonGPSOnOff(LTORadioButton.Checked);
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Log.View("GPSView ClickButtonClose");
			myPresenter.ClickButtonClose();
		}

		private void buttonNMEALogClear_Click(object sender, EventArgs e)
		{
			Log.View("GPSView ClickButtonClear");
			textBoxNMEALog.Clear() ;
		}

		private void GPSMainView_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Units, mode and debugging are already pushed by their change handlers. Only the LTO
			// preference and the map host are saved here, before the presenter's FormClosing.
			myPresenter.LTOForHomeOnly = checkBoxLTOHome.Checked;
			myPresenter.GoogleMapsPrefix = textBoxGoogleUrl.Text;

			Log.View("GPSView FormClosing");
			myPresenter.FormClosing();
		}

		private void buttonGoogleMap_Click(object sender, EventArgs e)
		{
			try
			{
				Log.View("GPSView ClickButton Current Map Location Link");
				string url;
				//launch GoogleMap
				//Check for blank string
				if((textBoxGoogleUrl.Text.Length == 0) || (textBoxGoogleUrl.Text == "") || (textBoxGoogleUrl.Text == null))
				{
					url ="http://" + "maps.google.com/maps?ll=";
				}
				//use non-English address
				else
				{
					url ="http://" + textBoxGoogleUrl.Text + "/maps?ll=";
				}

				url = url +  myPresenter.DecimalLatitude + "," + myPresenter.DecimalLongitude;
				url = url +"&t=s&z=15&q="+ myPresenter.DecimalLatitude + "," + myPresenter.DecimalLongitude;
				// Opens the URL with the system's default handler. Any failure, including in URL
				// building, is swallowed by the empty catch.
				System.Diagnostics.Process.Start(url);
			}
			catch {}
		}

		private void buttonNMEALogSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveDialog = new SaveFileDialog();
			saveDialog.AddExtension = true;
			saveDialog.CheckPathExists = true;
			saveDialog.DefaultExt = ".txt";
			saveDialog.Filter = "Text Documents (*.txt)|*.txt";
			// Only an OK result writes the file; cancelling does nothing.
			if (saveDialog.ShowDialog() == DialogResult.OK) 
			{
				TextWriter tw;
				try
				{
					tw = new StreamWriter(saveDialog.FileName);
					tw.Write(textBoxNMEALog.Text);
					tw.Close();
				}
				catch
				{
					// Every write failure, whatever its cause, shows the same error status
					// message.
					MessageDisplay.ShowStatusMessage("Access denied...!", MessageDisplay.Severity.Error);
				}
			}		
		}

		private void tabControlGPS_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// Each tab switch re-applies the localized text, runs a full refresh (Invoke runs at
			// once on the UI thread), and asks the presenter to check its thread.
			SetLocalizableResources();
			Synchronize();
			myPresenter.IsThreadAlive();
		}
		private void tabControlGPS_DrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				Font selectedTabFont;
				Brush backBrush; 
				Brush foreBrush; 
				//if this tab is the one that is selected, then allocate brushs differently
				if(e.Index == this.tabControlGPS.SelectedIndex)
				{
					selectedTabFont = new Font(e.Font, FontStyle.Regular); 
					selectedTabFont = new Font(e.Font, FontStyle.Regular);
					backBrush = new SolidBrush(Color.WhiteSmoke);
					foreBrush = Brushes.Black;
				}
				else //all other tabs should be painted normally
				{
					selectedTabFont = e.Font;
					backBrush = new SolidBrush(Color.WhiteSmoke);
					foreBrush = new SolidBrush(Color.Black); 
				}

				string tabName = this.tabControlGPS.TabPages[e.Index].Text;
				StringFormat sf = new StringFormat(); 
				sf.Alignment = StringAlignment.Center; 

				e.Graphics.FillRectangle(backBrush, e.Bounds); 
				Rectangle r = e.Bounds; 
				// The text rectangle is moved down 3 pixels and made 3 pixels shorter, then the
				// name is drawn centered horizontally.
				r = new Rectangle(r.X, r.Y + 3, r.Width, r.Height - 3); 
				e.Graphics.DrawString(tabName, selectedTabFont, foreBrush, r, sf); 
				sf.Dispose();

				// Only objects created in this method are disposed. The shared Brushes.Black and
				// the event's own font are left alone.
				if(e.Index == this.tabControlGPS.SelectedIndex) 
				{
					selectedTabFont.Dispose(); 
					backBrush.Dispose(); 
				}
				else
				{
					backBrush.Dispose();
					foreBrush.Dispose();
				}
			}
			catch{}
		}
		private void buttonShowInGoogleMap_Click(object sender, EventArgs e)
		{
			string searchText;

			// Typed text takes priority; an empty box falls back to the category selected in the
			// combo.
			if(textBoxSearch.Text.Length == 0)
				searchText = comboBoxSearch.Text;
			else
				searchText = textBoxSearch.Text;

			string url;
			if((textBoxGoogleUrl.Text.Length == 0) || (textBoxGoogleUrl.Text == "") || (textBoxGoogleUrl.Text == null))
			{
				url = "http://" + "maps.google.com/maps?ll=";
			}
			else
			{
				url = "http://" + textBoxGoogleUrl.Text + "/maps?ll=";
			}
			url = url + myPresenter.DecimalLatitude + "," + myPresenter.DecimalLongitude;
			// Only the search text is escaped; the coordinates go in as the presenter formats
			// them. Example: "Banks" near 12.5,-3.25 gives
			// ...maps?ll=12.5,-3.25&t=s&q=Banks&near=12.5,-3.25&z=15&om=1.
			url = url + "&t=s&q="+ Uri.EscapeDataString(searchText) ;
			url = url + "&near="+ myPresenter.DecimalLatitude + "," + myPresenter.DecimalLongitude;
			url += "&z=15&om=1";

			System.Diagnostics.Process.Start(url);	
		}

		private void radioButtonImperial_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires both for the radio being checked and for the one being
			// unchecked. Testing Checked means only the newly selected unit is written.
			if(radioButtonImperial.Checked)
			{
				myPresenter.GPSUnitSettings = GPSUserSettings.GPSUnitSettingType.Imperial;
			}
		}

		private void radioButtonMetric_CheckedChanged(object sender, EventArgs e)
		{
			if(radioButtonMetric.Checked)
			{
				myPresenter.GPSUnitSettings = GPSUserSettings.GPSUnitSettingType.Metric;
			}
		}

		private void buttonSetWindowsClock_Click(object sender, EventArgs e)
		{
		}

		private void GPSMainView_KeyDown(object sender, KeyEventArgs e)
		{
			//Show advanced debug menu
			if(e.Shift && e.Control && e.KeyCode == Keys.D && myPresenter.AllowDebugMenu)
			{
				if(this.tabControlGPS.Contains(this.tabPageDebug))
				{
					this.tabControlGPS.TabPages.Remove(this.tabPageDebug);
				}
				else
				{
					this.tabControlGPS.TabPages.Add(this.tabPageDebug);
				}
			}

			///F1
			if(e.KeyCode == Keys.F1)
			{
				// F1 opens the GPS.htm help topic through the presenter, with this form as the
				// owner.
				myPresenter.ClickMenuHelp(this , "GPS.htm");
			}
		}

		private void StandaloneRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Also fires when Start or DataUpdate checks the radio programmatically, so
			// GPSSelectedMode follows the reported mode.
			if(StandaloneRadioButton.Checked)
			{
				myPresenter.GPSSelectedMode = GPSMode.Standalone;
			}
		}

		private void LTORadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking does nothing here; the radio that becomes checked writes the mode.
			if(LTORadioButton.Checked)
			{
				myPresenter.GPSSelectedMode = GPSMode.LTO;
			}
		}

		#endregion

		private void checkBoxEnableDebugging_CheckedChanged(object sender, EventArgs e)
		{
			// Start sets this box from the presenter, which raises this handler and writes the
			// same value back.
			myPresenter.EnableDebugging = this.checkBoxEnableDebugging.Checked;
		}

		
	}
}
