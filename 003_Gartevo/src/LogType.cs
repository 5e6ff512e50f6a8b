namespace Gartevo
{
    /// <summary>
    /// NA at zero means the log type was never set.
    /// </summary>
    public enum LogType : byte
    {
        NA = 0,

        Error = 1,
        Warning = 2,
        Info = 3,
        ProgramException = 4,
        Statistic = 5
    }
}
