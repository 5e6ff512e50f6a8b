namespace SimCards
{
	/// <summary>
	/// The 14 servos of a Servos14 daughter board; the value is the servo number.
	/// </summary>
	public enum ServoNo : byte
	{
		ONE = 1,
		TWO = 2,
		THREE = 3,
		FOUR = 4,
		FIVE = 5,
		SIX = 6,
		SEVEN = 7,
		EIGHT = 8,
		NINE = 9,
		TEN = 10,
		ELEVEN = 11,
		TWELVE = 12,
		THIRTEEN = 13,
		FOURTEEN = 14
	}
}
