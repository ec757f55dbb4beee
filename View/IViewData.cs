/*
 * Two value types carry what the view needs to draw a connect button and a radio status line,
 * built from presenter enums (ConnectButtonState, RadioState) plus text and images. Because both
 * are structs, assigning one copies its fields, but Image and ImageList are reference types, so
 * copies still point at the same image objects.
 */
using System.Drawing;
using System.Windows.Forms;


using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// ButtonState and Text have no setters and can only be fixed through the constructor; only the
    /// two images can be swapped after creation.
    /// </summary>
    public struct ConnectButtonData
    {
        ConnectButtonState myState;
        string myText;
        Image myUpImage;
        Image myDownImage;

        public ConnectButtonState ButtonState
        {
            get
            {
                return myState;
            }
        }

        public Image ButtonUpImage
        {
            get
            {
                return myUpImage;
            }
            // Setting this on a copy (for example one returned from a property) changes only that
            // copy, not the stored struct.
            set
            {
                myUpImage = value;
            }
        }

        public Image ButtonDownImage
        {
            get
            {
                return myDownImage;
            }
            set
            {
                myDownImage = value;
            }
        }

        public string Text
        {
            get
            {
                return myText;
            }
        }

        /// <summary>
        /// Assigns all four fields; a default-constructed instance instead leaves the text and both
        /// images null.
        /// </summary>
        public ConnectButtonData( ConnectButtonState state, 
            string text, Image up, Image down )
        {
            myState = state;
            myText = text;
            myUpImage = up;
            myDownImage = down;
        }

    }

    /// <summary>
    /// Unlike ConnectButtonData, every value here can be changed after construction.
    /// </summary>
    public struct StatusTextData
    {

        RadioState myState;
        string     myText;
        
        int        myTextOffset;

        ImageList  myAnimationList;
        Image      myImage;

        int myAnimationTime;

        public RadioState State
        {
            get
            {
                return myState;
            }
            set
            {
                myState = value;
            }
        }

        public string Text
        {
            get
            {
                return myText;
            }
            set
            {
                myText = value;
            }
        }

        public int TextOffset
        {
            get
            {
                return myTextOffset;
            }
            set
            {
                myTextOffset = value;
            }
        }

        public ImageList AnimationList
        {
            get
            {
                return myAnimationList;
            }
            set
            {
                myAnimationList = value;
            }

        }

        public Image Image
        {
            get
            {
                return myImage;
            }
            set
            {
                myImage = value;
            }

        }

        public int AnimationTime
        {
            get
            {
                return myAnimationTime;
            }
            set
            {
                myAnimationTime = value;
            }

        }

        /// <summary>
        /// The parameter order puts the image before the animation list, which differs from the
        /// field declaration order, so positional callers must follow this signature.
        /// </summary>
        public StatusTextData( RadioState state, string text, int offset, 
            Image image,
            ImageList animationList, int animationTime )
        {
            myState = state;
            myText = text;
            myTextOffset = offset;
            myImage = image;
            myAnimationList = animationList;
            myAnimationTime = animationTime;
        }

    }

}
