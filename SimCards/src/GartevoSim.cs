namespace SimCards
{
	/// <summary>
	/// Defines all known Simulator types
	/// </summary>
	public enum GartevoSim : byte {
		/// <summary>
		/// Not Applicable
		/// </summary>
		NA = 0,
		/// <summary>
		/// PROSIM-737 (B737-700/800NG)
		/// </summary>
		B737NG_Prosim =1,
		/// <summary>
		/// B737-800NG
		/// </summary>
		B737NG = 2,
		/// <summary>
		/// B737-8MAX
		/// </summary>
		B737MAX = 3
	}
}
