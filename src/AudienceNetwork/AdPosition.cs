/*
 * Three ad placements, numbered in order: CUSTOM 0, TOP 1, BOTTOM 2.
 */
namespace AudienceNetwork
{
    public enum AdPosition
    {
        CUSTOM,
        TOP,
        BOTTOM
    }
}
