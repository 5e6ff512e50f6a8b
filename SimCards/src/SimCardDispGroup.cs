namespace SimCards
{
	/// <summary>
	/// Defines address groups for displays
	/// </summary>
	public enum SimCardDispGroup : byte {
		/// <summary>
		/// Group 1 - Address 0
		/// </summary>
		Group1 = 1,
		/// <summary>
		/// Group 2 - Address 8
		/// </summary>
		Group2 = 2,
		/// <summary>
		/// Group 3 - Address 16
		/// </summary>
		Group3 = 3,
		/// <summary>
		/// Group 4 - Address 24
		/// </summary>
		Group4 = 4
	}
}
