namespace SimCards
{
	// Enums defining the CONN IDs assigned to each header on board
	/// <summary>
	/// Defines the required CONN IDs assigned to each header on board.
	/// </summary>
	public enum BoardConnID : byte
	{
		/// <summary>
		/// NoType
		/// </summary>
		NoType = 0,
		/// <summary>
		/// Digital Input 1
		/// </summary>
		DI1 = 1,
		/// <summary>
		/// Digital Input 2
		/// </summary>
		DI2 = 2,
		/// <summary>
		/// Digital Output 1
		/// </summary>
		DO1 = 3,
		/// <summary>
		/// Digital Output 2
		/// </summary>
		DO2 = 4,
		/// <summary>
		/// Display Output 1
		/// </summary>
		DY1 = 5,
		/// <summary>
		/// Display Output 2
		/// </summary>
		DY2 = 6,
		/// <summary>
		/// AD converter
		/// </summary>
		ADC = 7
	}
}
