namespace SimCards
{
	/// <summary>
	/// Defines the predetermined position of each board which is connected to motherboard through a Daughterboard.
	/// </summary>
	public enum DaughterPos : byte
	{
		/// <summary>
		/// Daughter of board BDID= 1 
		/// </summary>
		Out64_1 = 0,
		/// <summary>
		/// Daughter of board BDID= 2 
		/// </summary>
		Out64_2 = 1,
		/// <summary>
		/// Daughter of board BDID= 3 
		/// </summary>
		Servos14 = 2,
		/// <summary>
		/// Daughter of board BDID= 4 
		/// </summary>
		Displays32_1 = 3,
		/// <summary>
		/// Daughter of board BDID= 5 
		/// </summary>
		ADO11 = 4,
		/// <summary>
		/// Daughter of board BDID= 6 
		/// </summary>
		ADC11 = 5,
		/// <summary>
		/// Daughter of board BDID= 9 
		/// </summary>
		Displays32_2 = 6
	}
}
