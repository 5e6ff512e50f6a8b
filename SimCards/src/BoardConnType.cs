namespace SimCards
{
	/// <summary>
	/// Defines the required connector type assigned to each header on board.
	/// </summary>
	public enum BoardConnType : byte
	{
		/// <summary>
		/// Zero is the default of the enum, so a header whose connector kind was never set reads as
		/// NA rather than as a real connector. The other values are stored as bytes, so renumbering
		/// them changes the meaning of any saved or transmitted value.
		/// </summary>
		NA = 0,
		/// <summary>
		/// 10-pin 2-row male header
		/// </summary>
		IDC10 = 1,
		/// <summary>
		/// 20-pin 2-row male header
		/// </summary>
		IDC20 = 2,
		/// <summary>
		/// 40-pin 2-row male header
		/// </summary>
		IDC40 = 3,
		/// <summary>
		/// 2 position Screw Terminal Connector
		/// </summary>
		ScrewTer2 = 4,
		/// <summary>
		/// 3 position Screw Terminal Connector
		/// </summary>
		ScrewTer3 = 5,
		/// <summary>
		/// 2 pin MOLEX header connector
		/// </summary>
		Molex2 = 6,
		/// <summary>
		/// 2 pin XH_2P 2.54 header connector
		/// </summary>
		XH_2P =7,
		/// <summary>
		/// 2 male pins single row
		/// </summary>
		MalePinHeader2x1 = 8,
		/// <summary>
		/// 3 male pins single row
		/// </summary>
		MalePinHeader3x1 = 9
	}
}
