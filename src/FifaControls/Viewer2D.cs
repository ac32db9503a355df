/*
 * A PictureBox whose CurrentBitmap property reads and writes Image as a Bitmap.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FifaControls
{
	public class Viewer2D : PictureBox
	{
		public Bitmap CurrentBitmap
		{
			get { return (Bitmap)Image; }
			set { Image = value; }
		}
	}
}
