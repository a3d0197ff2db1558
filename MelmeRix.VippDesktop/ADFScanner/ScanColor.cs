/*
 * Lists three scan color modes with the fixed integer values 1, 2 and 4.
 */
using System.Windows.Forms;
using System.Security.Permissions;
using System.Resources;

#pragma warning disable SYSLIB1054


namespace ADFScanner
{
    public enum ScanColor
    {
        Color = 1,
        Gray = 2,
        BlackWhite = 4
    }
}
#pragma warning restore SYSLIB1054
