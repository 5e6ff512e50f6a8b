using System;

namespace Gartevo.Events
{
    /// <summary>
    /// Carries an operation command for its handlers to read.
    /// </summary>
    public class SibuOpCmdEventArgs : EventArgs
    {
        public OpCmd OpCmd { get; private set; }

        public SibuOpCmdEventArgs(OpCmd iOpCmd)
        {
            OpCmd = iOpCmd;
        }
    }
}
