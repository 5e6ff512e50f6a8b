using System.Linq;

namespace SimCards
{
	/// <summary>
	/// 11 analog inputs, reported in bytes 16-25 of the telegrams whose byte 4 is ADC11.
	/// </summary>
	public class AnalogInputsDaughter : SimCardDaughter
	{
		private byte[] miCuAnalogInputsBytes = new byte[10];

		public AnalogInputsDaughter(SimCardMother oMother) : base(oMother, SimCardBoardID.AnalogInp11)
		{
		}

		/// <summary>
		/// Keeps the ten analog bytes and tells whether they changed.
		/// </summary>
		public bool ReadAnalogInputs(byte[] receiveBytes)
		{
			byte[] iNewBytes = receiveBytes.Skip(16).Take(10).ToArray();
			bool bRes = !iNewBytes.SequenceEqual(miCuAnalogInputsBytes);
			miCuAnalogInputsBytes = iNewBytes;
			return bRes;
		}

		/// <summary>
		/// As on the mother: iPot is a byte offset (Pot), the two bytes from it read little-endian.
		/// </summary>
		public int GetPotVal(byte iPot)
		{
			return miCuAnalogInputsBytes.Skip(iPot).Take(2).Select((iByte, i) => iByte << (8 * i)).Sum();
		}
	}
}
