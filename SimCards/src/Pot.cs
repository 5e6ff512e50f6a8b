namespace SimCards
{
	/// <summary>
	/// Defines all the Analog inputs, represented by potentiometers.
	/// </summary>
	public enum Pot : byte {
		/// <summary>
		/// Values step by two, so P10 is 18; they are not ordinal indexes.
		/// </summary>
		P1 = 0,
		P2 = 2,
		P3 = 4,
		P4 = 6,
		P5 = 8,
		P6 = 10,
		P7 = 12,
		P8 = 14,
		P9 = 16,
		P10 = 18
	}
}
