using System;

using Gartevo.Events;

namespace SimCards
{
	/// <summary>
	/// A daughter board: it has no address of its own, so its telegrams go out through its mother.
	/// Its Den is the mother's Den and its ID in two digits, e.g. "0A3F-03".
	/// </summary>
	public abstract class SimCardDaughter : SimCard
	{
		public event EventHandler<FsLogEventArgs> LogMessage;

		public SimCardMother MotherBoard { get; }

		protected SimCardDaughter(SimCardMother oMother, SimCardBoardID iID)
		{
			MotherBoard = oMother;
			ID = iID;
			Owner = oMother.Owner;
			Den = oMother.Den + "-" + ((byte)iID).ToString("00");
			FullDen = oMother.FullDen + "-" + ((byte)iID).ToString("00");
		}

		public override int Send(byte[] bytesToSend)
		{
			try
			{
				return MotherBoard.Send(bytesToSend);
			}
			catch (Exception e)
			{
				LogMessage?.Invoke(this, new FsLogEventArgs("Exception " + Den + ": Send: " + e.Message, true));
				return 0;
			}
		}
	}
}
