using System;

namespace Gartevo.Events
{
    /// <summary>
    /// Carries an operation command. OpCmd is private, so handlers cannot read it.
    /// </summary>
    public class SibuOpCmdEventArgs : EventArgs
    {
        private OpCmd OpCmd { get; set; }

        public SibuOpCmdEventArgs(OpCmd iOpCmd)
        {
            OpCmd = iOpCmd;
        }
    }
}
