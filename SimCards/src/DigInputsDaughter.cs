using System.Collections;
using System.Linq;

namespace SimCards
{
	/// <summary>
	/// 64 digital inputs, reported by the board in telegrams whose byte 4 names this daughter.
	/// </summary>
	public class DigInputsDaughter : SimCardDaughter
	{
		public BitArray CuDigInputsBits { get; set; } = new BitArray(64);
		// As on the mother, previous inputs start all high.
		public BitArray PrevDigInputsBits { get; set; } = new BitArray(64, true);

		public DigInputsDaughter(SimCardMother oMother, SimCardBoardID iID) : base(oMother, iID)
		{
			mlBoardConnectors.Add(new BoardConnector(BoardConnID.DI1, "DI1", "64 Digital Inputs", BoardConnType.IDC40, 40));
			mlBoardConnectors.Add(new BoardConnector(BoardConnID.DI2, "DI2", "64 Digital Inputs", BoardConnType.IDC40, 40));
		}

		/// <summary>
		/// Reads the 64 inputs of bytes 8-15 and tells whether they differ from PrevDigInputsBits,
		/// which the caller keeps.
		/// </summary>
		public bool ReadDI(byte[] receiveBytes)
		{
			CuDigInputsBits = new BitArray(receiveBytes.Skip(8).Take(8).ToArray());
			if (CompareBitArrays(CuDigInputsBits, PrevDigInputsBits)) return false;
			FindConnector(BoardConnID.DI1).SetPinsState(new BitArray(receiveBytes.Skip(8).Take(4).ToArray()));
			FindConnector(BoardConnID.DI2).SetPinsState(new BitArray(receiveBytes.Skip(12).Take(4).ToArray()));
			return true;
		}
	}
}
