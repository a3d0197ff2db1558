/*
 * Carries one scanned Image as the payload of an event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ADFScanner
{
    public class WiaImageEventArgs : EventArgs
    {
        public WiaImageEventArgs(Image img)
        {
            this.ScannedImage = img;
        }

        public Image ScannedImage { get; private set; }
    }
}
