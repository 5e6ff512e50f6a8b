namespace Gartevo
{
    public enum TM_State : byte
    {
        // When button is pressesd => Activado = true.
        // When button change state => Activado = false
        // After 2 sencond => Activado = true.

        Desactivated = 0,
        /// <summary>
        /// Per the comments in the enum, Activated is 1 and covers both a pressed button and the
        /// time after the two-second delay.
        /// </summary>
        Activated = 1,

        NoData = 20,
        Error = 40
    }
}
