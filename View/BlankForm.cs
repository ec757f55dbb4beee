using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// The form under the views: a 28 pixel banner strip across the top and the body panel below
    /// it, which holds the controls of the derived view.
    /// </summary>
    public class BlankForm : Form
    {
        /// <summary>
        /// The banner strip; its centre image is stretched between the two end pictures.
        /// </summary>
        private Panel panelBanner;
        private PictureBox pictureBoxLeft;
        private PictureBox pictureBoxRight;

        /// <summary>
        /// The body panel below the banner.
        /// </summary>
        private Panel panelBody;

        /// <summary>
        /// Constructs the banner and the body panel.
        /// </summary>
        public BlankForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The panel that holds the controls of the derived view. It fills the form below the
        /// banner and shows the default background image until a theme colour replaces it.
        /// </summary>
        protected Panel PanelBody
        {
            get { return panelBody; }
        }

        /// <summary>
        /// Initializes the banner and the body panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBanner = new System.Windows.Forms.Panel();
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            this.panelBody = new System.Windows.Forms.Panel();
            this.panelBanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBanner
            // 
            this.panelBanner.BackColor = System.Drawing.Color.White;
            this.panelBanner.BackgroundImage = Properties.Resources.banner_centre;
            this.panelBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelBanner.Controls.Add(this.pictureBoxRight);
            this.panelBanner.Controls.Add(this.pictureBoxLeft);
            this.panelBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBanner.Location = new System.Drawing.Point(0, 0);
            this.panelBanner.Name = "panelBanner";
            this.panelBanner.Size = new System.Drawing.Size(300, 28);
            this.panelBanner.TabIndex = 0;
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Image = Properties.Resources.banner_left;
            this.pictureBoxLeft.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Size = new System.Drawing.Size(158, 28);
            this.pictureBoxLeft.TabStop = false;
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxRight.Image = Properties.Resources.banner_right;
            this.pictureBoxRight.Location = new System.Drawing.Point(142, 0);
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = new System.Drawing.Size(158, 28);
            this.pictureBoxRight.TabStop = false;
            // 
            // panelBody
            // 
            this.panelBody.BackgroundImage = Properties.Resources.background2;
            this.panelBody.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBody.Location = new System.Drawing.Point(0, 28);
            this.panelBody.Name = "PanelBody";
            this.panelBody.Size = new System.Drawing.Size(300, 272);
            this.panelBody.TabIndex = 1;
            // 
            // BlankForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            // The body is added first so that it is docked last and fills what the banner leaves.
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.panelBanner);
            this.Name = "BlankForm";
            this.panelBanner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Loads the banner images of the theme. A missing theme image keeps the built-in one.
        /// </summary>
        /// <param name="theme">The theme of the application.</param>
        protected void LoadTheme(ITheme theme)
        {
            if (theme.BannerLeft != null)
            {
                pictureBoxLeft.Image = theme.BannerLeft;
            }

            if (theme.BannerCenter != null)
            {
                panelBanner.BackgroundImage = theme.BannerCenter;
            }

            if (theme.BannerRight != null)
            {
                pictureBoxRight.Image = theme.BannerRight;
            }
        }
    }
}
