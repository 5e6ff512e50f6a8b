/*
 * NoType is zero, then Hour 1, Day 2, Month 3 and Year 4.
 */
namespace Gartevo
{
    public enum TimeUnit : byte
    {
        NoType = 0,

        Hour,
        Day,
        Month,
        Year
    }
}
