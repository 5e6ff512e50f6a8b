/*
 * Holds the display state of a knob: its rotation angle, a base image, a parent image and a
 * location point. Only SetLocation computes anything; it places the location at the centre of the
 * base image when that image is drawn from a given corner.
 */
using System.Drawing;
using System.Windows.Forms;


using BralaVia.Properties;

namespace BralaVia.Knobs
{
    /// *** Class Knob ***
    // This class manages all visual operations on an knob object
    // Coordinates, Visibility, Image rotation, etc.
    ///
    internal class Knob
    {
        protected int miCuAngle;
        protected Image moBaseImage;
        protected Image moImgFather;
        protected Point moLocation;

        public Knob(short iType, string sDen)
        {
            miCuAngle = 0;
            moLocation = new Point(0, 0);
        }

        public int Angle
        {
            get
            {
                return miCuAngle;
            }

            set
            {
                miCuAngle = value;
            }
        }

        public Image BaseImage
        {
            get
            {
                return moBaseImage;
            }

            set
            {
                moBaseImage = value;
            }
        }

        public Image ImagFather
        {
            get
            {
                return moImgFather;
            }

            set
            {
                moImgFather = value;
            }
        }

        public Point Location
        {
            get
            {
                return moLocation;
            }

            set
            {
                moLocation = value;
            }
        }

        public void SetLocation(Point oLoc)
        {
            // BaseImage must be set before this call. Example: a 40 by 30 image at (100, 50) gives
            // (120, 65); for odd sizes, integer division drops the half pixel.
            moLocation.X = oLoc.X + moBaseImage.Size.Width / 2;
            moLocation.Y = oLoc.Y + moBaseImage.Size.Height / 2;
        }
    }
}
