/*
 * Four click error kinds, implicitly numbered 0 to 3.
 */
namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal,
    }
}
