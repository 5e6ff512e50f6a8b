namespace SimCards
{
	/// <summary>
	/// Defines all hardware board types.
	/// </summary>
	public enum SimCardBoardID : byte {
		/// <summary>
		/// These IDs differ from DaughterPos numbering; never cast between them directly.
		/// </summary>
		MotherBoard = 0,
		Out64_1 = 1,
		Out64_2 = 2,
		Servos14 = 3,
		Displays32_1 = 4,
		Displays32_2 = 5,
		Inp64_1 = 6,
		Inp64_2 = 7,
		AnalogInp11 = 8,
		Displays96 = 9,
		Displays128 = 10
	}
}
