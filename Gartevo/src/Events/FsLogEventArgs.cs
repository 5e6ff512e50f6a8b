/*
 * Wraps a log text with a flag marking it critical; both can be set after construction.
 */
using System;

namespace Gartevo.Events
{
    public class FsLogEventArgs : EventArgs
    {
        public string Log { get; set; }
        public bool Critical { get ; set ; }

        public FsLogEventArgs(string sMess, bool bCritical)
        {
            Log = sMess;
            Critical = bCritical;
        }
    }
}
