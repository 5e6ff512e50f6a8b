namespace SimCards
{
	/// <summary>
	/// Defines the type of output connected to Daughterboard.
	/// </summary>
	public enum OutType : byte {
		/// <summary>
		/// Zero is the default, so an unset output reads as digital.
		/// </summary>
		DigOut = 0,
		Display = 1
	}
}
