namespace SimCards
{
	/// <summary>
	/// Defines the type of Pin.
	/// </summary>
	public enum PinType : byte {
		/// <summary>
		/// Zero is the default, so an unassigned pin reads as NoData.
		/// </summary>
		NoData = 0,
		DigInput = 1,
		DigOut = 2,
		AnalogInput = 3,
		Display = 4,
		PowerIn5V = 5,
		PowerOut5V = 6,
		GND = 7
	}
}
