/*
 * Declares a two-value enum, Scrollable and RatioStretch, numbered 0 and 1 by default.
 */
using System.Windows.Forms;

namespace MelmeRix.VippDesktop.UserControl
{
    public enum SizeMode { Scrollable, RatioStretch };
}
