namespace SimCards
{
	#region Enums for Input
	/// <summary>
	/// Defines the source of Input data.
	/// </summary>
	public enum InputsSource : byte {
		/// <summary>
		/// Value zero means input read directly on the motherboard, not a daughterboard.
		/// </summary>
		MotherBoard = 0,
		Inp64_1 = 1,
		Inp64_2 = 2,
		ADC11 = 3
	}
	#endregion
}
