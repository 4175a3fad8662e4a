/*
 * Three status bar behaviors, implicitly numbered 0, 1 and 2.
 */
namespace ChartboostSDK
{
    public enum CBStatusBarBehavior
    {
        Ignore,
        RespectButtons,
        Respect,
    }
}
