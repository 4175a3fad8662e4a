/*
 * The first member is set to 1, so members run 1 to 5.
 */
namespace ChartboostSDK
{
    public enum CBLevelType
    {
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA,
        CHARACTER_LEVEL,
        OTHER_SEQUENTIAL,
        OTHER_NONSEQUENTIAL
    }
}
