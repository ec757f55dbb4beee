/*
 * Draws a connect/disconnect button as a picture box whose image and centred caption follow a
 * connection state. The constructor cuts one image strip into frames and builds a table of
 * per-state captions and up/down images. Draw picks a table entry by state index, measures its
 * caption and chooses the matching image. PressDown and PressUp swap images for the entry last
 * chosen by Draw, and OnPaint writes the caption on top.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Gardetix.TeldaLor.Pcsw.Presenter;

using Gardetix.TeldaLor.Pcsw.View.Resources;


namespace Gardetix.TeldaLor.Pcsw.View
{
    public class ConnectButton : PictureBox 
    {
        /// <summary>
        /// Used to measure the caption and supply its font; OnPaint draws the text itself.
        /// </summary>
        Label label = null;
        int textLeft; 
        int textTop;
        int index;
        
        /// <summary>
        /// Position in this list must equal the state's integer value, since Draw indexes it
        /// directly.
        /// </summary>
        List<ConnectButtonData> buttonList;
        ImageList myButtonImageList;

        bool pressedDown;

        
        public Label Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        /// <summary>
        /// Stays 0 until Draw is called, so PressDown and PressUp use the first entry before then.
        /// </summary>
        public int ImageIndex
        {
            get { return index; }
            set { index = value; }
        }
        
        public ConnectButton()
        {
            myButtonImageList = new ImageList();
            myButtonImageList.ColorDepth = ColorDepth.Depth24Bit;
            myButtonImageList.TransparentColor = Color.Transparent;
            myButtonImageList.ImageSize = new Size(190, 48);
            // Each 190x48 frame of the strip becomes one image, numbered left to right.
            myButtonImageList.Images.AddStrip(Properties.Resources.button_main_array);

            Label = new Label();
            label.AutoSize = true;

            textLeft = 40;
            textTop = 12;

            // Define the set of button types 
            buttonList = new List<ConnectButtonData>();
            // The disabled entry uses one frame for both up and down, so pressing it shows no
            // change.
            buttonList.Add(new ConnectButtonData(ConnectButtonState.Disabled, null, myButtonImageList.Images[0], myButtonImageList.Images[0]));
            buttonList.Add(new ConnectButtonData(ConnectButtonState.Disconnected, MainViews.ConnectButton_Connect, myButtonImageList.Images[1], myButtonImageList.Images[2]));
            buttonList.Add(new ConnectButtonData(ConnectButtonState.Connecting, MainViews.ConnectButton_Cancel, myButtonImageList.Images[1], myButtonImageList.Images[2]));
            buttonList.Add(new ConnectButtonData(ConnectButtonState.Connected, MainViews.ConnectButton_Disconnect, myButtonImageList.Images[3], myButtonImageList.Images[4]));
        }

        public void PressDown()
        {
            pressedDown = true;
            Image = buttonList[ImageIndex].ButtonDownImage;
        }

        public void PressUp()
        {
            pressedDown = false;
            Image = buttonList[ImageIndex].ButtonUpImage;
        }

        public void Draw(int index)
        {
            ImageIndex = index;
            ConnectButtonData data = buttonList[index];
            if ((int)data.ButtonState != index)
            {
                Log.Error("ConnectButton Data not synched to ConnectButtonState!");
            }
            // The size is reset before the new caption is set, so the label is sized for the new
            // text.
            label.Size = new Size(0,0);
            label.Text = buttonList[ImageIndex].Text;
            // Centres the caption: on a 190x48 button with a 60x15 label, textLeft is (190-60)/2 =
            // 65 and textTop is 33/2 + 2 = 18.
            textLeft = (this.Size.Width - Label.Size.Width ) / 2;
            textTop = (this.Size.Height - Label.Size.Height) / 2 + 2;

            if ( pressedDown ) 
                Image = buttonList[ImageIndex].ButtonDownImage;
            else
                Image = buttonList[ImageIndex].ButtonUpImage;
        }


        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            SolidBrush blackBrush = new SolidBrush(Color.Black);

            // The caption is drawn after the base paint so it sits on top of the button image.
            pe.Graphics.DrawString(label.Text, this.label.Font,
                blackBrush, textLeft, textTop);

        }
    }
}
