namespace Gartevo
{
    public enum ServerState : byte
    {
        /// <summary>Has no type.</summary>
        NA = 0,
        /// <summary>
        /// ON is 1 and OFF is 2; zero stays NA.
        /// </summary>
        ON,
        OFF
    }
}
