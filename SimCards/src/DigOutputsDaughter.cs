using System;
using System.Collections;
using System.Linq;

namespace SimCards
{
	/// <summary>
	/// 64 digital outputs. Each telegram carries all 64 bits, the ones not named keeping their
	/// cached state.
	/// </summary>
	public class DigOutputsDaughter : SimCardDaughter
	{
		private BitArray moCuDigOutputBits = new BitArray(64);

		public event EventHandler<OutputEventArgs> DigOutChanged;

		public DigOutputsDaughter(SimCardMother oMother, SimCardBoardID iID) : base(oMother, iID)
		{
		}

		/// <summary>
		/// iOutNr is 1-based; past 64 the cached bits throw ArgumentOutOfRangeException.
		/// </summary>
		public int SendDigOut(int iOutNr, bool bVal)
		{
			byte[] bOutputsBytes = new byte[10];
			moCuDigOutputBits.Set(iOutNr - 1, bVal);
			moCuDigOutputBits.CopyTo(bOutputsBytes, 0);
			int bytesSent = Send(CreateTel((byte)OutType.DigOut, bOutputsBytes));
			DigOutChanged?.Invoke(this, new OutputEventArgs(iOutNr, bVal));
			return bytesSent;
		}

		public int SendAllDigOuts(bool bVal)
		{
			byte[] iDigBits = bVal ? ConsS.DIGOUTS_ALLON : ConsS.DIGOUTS_ALLOFF;
			moCuDigOutputBits = new BitArray(iDigBits.Take(8).ToArray());
			return Send(CreateTel((byte)OutType.DigOut, iDigBits));
		}
	}
}
