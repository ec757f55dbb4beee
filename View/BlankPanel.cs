using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// The form under the settings pages: a title at the top and the OK, Cancel, Apply and Help
    /// buttons at the bottom. A page is not a window of its own; SettingsView hosts it beside its
    /// tree.
    /// </summary>
    public class BlankPanel : Form
    {
        private Label textTitle;
        private Button buttonOk;
        private Button buttonCancel;
        private Button buttonApply;
        private Button buttonHelp;

        /// <summary>
        /// Constructs the title and the four buttons and wires the buttons to the click methods
        /// that the pages override.
        /// </summary>
        public BlankPanel()
        {
            InitializeComponent();
            SetLocalizableResources();
        }

        /// <summary>
        /// The title of the page.
        /// </summary>
        protected Label TextTitle
        {
            get { return textTitle; }
        }

        protected Button ButtonOk
        {
            get { return buttonOk; }
        }

        protected Button ButtonCancel
        {
            get { return buttonCancel; }
        }

        protected Button ButtonApply
        {
            get { return buttonApply; }
        }

        protected Button ButtonHelp
        {
            get { return buttonHelp; }
        }

        /// <summary>
        /// Initializes the title and the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.textTitle = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textTitle
            // 
            this.textTitle.AutoSize = true;
            this.textTitle.BackColor = System.Drawing.Color.Transparent;
            this.textTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textTitle.Location = new System.Drawing.Point(12, 9);
            this.textTitle.Name = "textTitle";
            this.textTitle.Size = new System.Drawing.Size(0, 16);
            this.textTitle.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(170, 365);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.ClickButtonOkEvent);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(251, 365);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ClickButtonCancelEvent);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Enabled = false;
            this.buttonApply.Location = new System.Drawing.Point(332, 365);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 3;
            this.buttonApply.Text = "Apply";
            this.buttonApply.Click += new System.EventHandler(this.ClickButtonApplyEvent);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(413, 365);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 4;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.Click += new System.EventHandler(this.ClickButtonHelpEvent);
            // 
            // BlankPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.textTitle);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BlankPanel";
            // A page is always hosted inside the settings window, never shown as a window.
            this.TopLevel = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A page is shown before SettingsView hosts it. It is first placed in the open settings
        /// window, so that its window is made there, once. Its window is created here if showing
        /// did not create it, so that the page can marshal its updates (Invoke) from the start.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            SettingsView host = null;
            foreach (Form form in Application.OpenForms)
            {
                host = form as SettingsView ?? host;
            }
            if (value && Parent == null && host != null)
            {
                host.SetSubView((ISettingsSubView)this);
                return;
            }
            base.SetVisibleCore(value);
            if (value && !IsHandleCreated)
            {
                CreateHandle();
            }
        }

        /// <summary>
        /// Sets the button captions.
        /// </summary>
        private void SetLocalizableResources()
        {
            buttonOk.Text = SettingsViews.BlankPanel_Button_OK;
            buttonCancel.Text = SettingsViews.BlankPanel_Button_Cancel;
            buttonApply.Text = SettingsViews.BlankPanel_Button_Apply;
            buttonHelp.Text = SettingsViews.BlankPanel_Button_Help;
        }

        /// <summary>
        /// Applies the theme colours to the page and its buttons.
        /// </summary>
        /// <param name="theme">The theme of the application.</param>
        protected void LoadTheme(ITheme theme)
        {
            theme.AddColorToForm(this);
            theme.AddColorToButton(buttonOk);
            theme.AddColorToButton(buttonCancel);
            theme.AddColorToButton(buttonApply);
            theme.AddColorToButton(buttonHelp);
        }

        // The buttons call through these so that the overrides of the pages run.
        private void ClickButtonOkEvent(object sender, EventArgs e)
        {
            ClickButtonOk(sender, e);
        }

        private void ClickButtonCancelEvent(object sender, EventArgs e)
        {
            ClickButtonCancel(sender, e);
        }

        private void ClickButtonApplyEvent(object sender, EventArgs e)
        {
            ClickButtonApply(sender, e);
        }

        private void ClickButtonHelpEvent(object sender, EventArgs e)
        {
            ClickButtonHelp(sender, e);
        }

        /// <summary>
        /// Handles a click on OK. The pages override this to pass it to their presenter; the
        /// base only logs the click, because the page may already be closed when it runs.
        /// </summary>
        public virtual void ClickButtonOk(object sender, EventArgs e)
        {
            Log.View(Name + " ClickButtonOk");
        }

        /// <summary>
        /// Handles a click on Cancel.
        /// </summary>
        public virtual void ClickButtonCancel(object sender, EventArgs e)
        {
            Log.View(Name + " ClickButtonCancel");
        }

        /// <summary>
        /// Handles a click on Apply.
        /// </summary>
        public virtual void ClickButtonApply(object sender, EventArgs e)
        {
            Log.View(Name + " ClickButtonApply");
        }

        /// <summary>
        /// Handles a click on Help.
        /// </summary>
        public virtual void ClickButtonHelp(object sender, EventArgs e)
        {
            Log.View(Name + " ClickButtonHelp");
        }
    }
}
