namespace SimCards
{
	/// <summary>
	/// 32 seven-segment displays in four groups of eight. A display telegram has the group at
	/// byte 4, the eight digits at bytes 5-12 and the brightness at byte 13.
	/// </summary>
	public class DisplaysDaughter : SimCardDaughter
	{
		// The last bytes 4-13 sent to each group, indexed by group number 1-4.
		private byte[][] mCuDispBytes = { new byte[10], new byte[10], new byte[10], new byte[10], new byte[10] };

		public byte DisplaysBrightness { get; set; } = 8;

		public DisplaysDaughter(SimCardMother oMother, SimCardBoardID iID) : base(oMother, iID)
		{
		}

		/// <summary>
		/// Shows the first character of sVal on display iDispNr (0-31); in keep mode the other
		/// digits of its group keep their last values.
		/// </summary>
		public int SendDisplay(byte iDispNr, string sVal, bool bKeepPrevValInGroup = true, bool bPoint = false)
		{
			byte iGroup = GetGroup(iDispNr);
			byte[] bDisplaysBytes = bKeepPrevValInGroup ? (byte[])mCuDispBytes[iGroup].Clone() : new byte[10];
			byte[] bValArray = SimCardsMger.ConvertAsciiToDisplays(sVal, false);
			if (bValArray.Length != 0) bDisplaysBytes[GetDispNr(iDispNr)] = (byte)(bPoint ? bValArray[0] | 128 : bValArray[0]);
			return SendGroup(iGroup, bDisplaysBytes);
		}

		public int SendAllDisp(string sVal, bool bKeepPrevValInGroup = true)
		{
			byte[] bValArray = SimCardsMger.ConvertAsciiToDisplays(sVal, false);
			if (bValArray.Length != 0) return SendAllDisp(bValArray[0], bKeepPrevValInGroup, false);
			else return 0;
		}

		/// <summary>
		/// Sets every digit of every group to iVal, ORed onto group 1's digits in keep mode, as the
		/// mother does.
		/// </summary>
		public int SendAllDisp(byte iVal, bool bKeepPrevValInGroup = true, bool bPoints = false)
		{
			int bytesSent = 0;
			if (bPoints) iVal |= 128;
			byte[] bDisplaysBytes = bKeepPrevValInGroup ? (byte[])mCuDispBytes[1].Clone() : new byte[10];
			for (int i = 1; i < 9; i++)
			{
				bDisplaysBytes[i] = (byte)(bKeepPrevValInGroup ? bDisplaysBytes[i] | iVal : iVal);
			}
			for (byte iGroup = 1; iGroup < 5; iGroup++)
			{
				bytesSent = SendGroup(iGroup, (byte[])bDisplaysBytes.Clone());
			}
			return bytesSent;
		}

		private int SendGroup(byte iGroup, byte[] bDisplaysBytes)
		{
			bDisplaysBytes[0] = iGroup;
			bDisplaysBytes[9] = DisplaysBrightness;
			mCuDispBytes[iGroup] = bDisplaysBytes;
			return Send(CreateTel((byte)OutType.Display, bDisplaysBytes));
		}
	}
}
