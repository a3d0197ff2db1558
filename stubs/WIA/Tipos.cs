// Stand-in for the WIA (Windows Image Acquisition) COM library: declarations only, for the types
// that ICommonDialog names. There is no scanner behind them.
namespace WIA
{
    public interface Device
    {
    }

    public interface Item
    {
    }

    public enum WiaDeviceType
    {
        UnspecifiedDeviceType = 0
    }
}
