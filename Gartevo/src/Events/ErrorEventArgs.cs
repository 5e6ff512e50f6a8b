/*
 * Carries one captured error with its source, message, stack trace, inner exception and time,
 * numbered from a counter shared by every instance.
 */
using System;

namespace Gartevo.Events
{
    public class ErrorEventArgs
    {
        private static int Seq { get; set; }
        public int Number { get; set; }
        public string Src { get; }
        public string Message { get ; }
        public string StackTrace { get; }
        public Exception InnerException { get; }
        public DateTime Date { get; }

        public ErrorEventArgs(string sSrc, DateTime oTime, string sMess, string sStackTrace, Exception oInnerException)
        {
            // The first error gets 0, and the static counter is never reset.
            Number = Seq++;
            Date = oTime;
            Src = sSrc;
            Message = sMess;
            StackTrace = sStackTrace;
            InnerException = oInnerException;
        }
    }
}
