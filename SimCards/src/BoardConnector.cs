using BralaVia;
using BralaVia.Connectors;

namespace SimCards
{
	/// <summary>
	/// A header of a SimCard board, modelled as BralaVia's male header: an IDC header has 5V at
	/// pins 9, 19, 29 and 39 and GND at 10, 20, 30 and 40, the other pins are IO pins.
	/// </summary>
	public class BoardConnector : MaleHeader
	{
		public BoardConnID ID { get; }
		public string Den { get { return Denomination; } }

		public BoardConnector(BoardConnID iID, string sDen, string sDescrip, BoardConnType iType, int iPinsQuant) :
			base(sDen, sDescrip, (byte)(iType <= BoardConnType.IDC40 ? ConnSubtype.IDC : ConnSubtype.NA), iPinsQuant, iPinsQuant)
		{
			ID = iID;
			Type = (byte)iType;
			PinsList = PinsList.ConvertAll(oPin => (CompPin)new BoardPin(oPin));
		}

		public new BoardPin FindPin(byte iPin)
		{
			return (BoardPin)base.FindPin(iPin);
		}

		/// <summary>
		/// The IO pin at a zero-based index, counting only the pins that are not 5V or GND.
		/// </summary>
		public BoardPin FindIOPin(int iIndex)
		{
			return (BoardPin)PinsList.FindAll(item => item.Den == (byte)CompPinDen.Pin)[iIndex];
		}
	}

	/// <summary>
	/// A pin of a board connector, with the state last read for it.
	/// </summary>
	public class BoardPin : CompPin
	{
		public BoardPin(CompPin oPin) : base(oPin.PinNo, oPin.Den, oPin.Function)
		{
		}
	}
}
