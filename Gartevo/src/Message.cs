/*
 * Groups Spanish text constants by region; MI_ROREJECTED starts with a space.
 */
namespace Gartevo
{
    public static class Message
    {
        #region ROUTE

        public const string MI_ROREJECTED = " Ha sido Rechazada.";

        #endregion
    }
}
