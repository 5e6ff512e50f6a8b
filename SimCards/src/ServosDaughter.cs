using System;

namespace SimCards
{
	/// <summary>
	/// 14 servos. A servo telegram (type 2) has at bytes 4-5 the bits of the switched-on servos
	/// (bit 0 = servo 1), at byte 6 the servo moved (0 for none), at byte 7 its value 0-255 and at
	/// byte 8 the speed given with it.
	/// </summary>
	public class ServosDaughter : SimCardDaughter
	{
		private ushort miActiveServos;

		public event EventHandler<ServoEventArgs> ServoValChanged;

		public ServosDaughter(SimCardMother oMother) : base(oMother, SimCardBoardID.Servos14)
		{
		}

		public int ActivateServo(byte iServo, bool bOn)
		{
			if (bOn) miActiveServos |= (ushort)(1 << (iServo - 1));
			else miActiveServos &= (ushort)~(1 << (iServo - 1));
			return SendServoTel(0, 0, 0);
		}

		public int ActivateAllServos(bool bOn)
		{
			miActiveServos = (ushort)(bOn ? 0x3FFF : 0);
			return SendServoTel(0, 0, 0);
		}

		public int SendServo(ServoNo iServo, byte iVal, byte iSpeed)
		{
			int bytesSent = SendServoTel((byte)iServo, iVal, iSpeed);
			ServoValChanged?.Invoke(this, new ServoEventArgs(iServo, iVal));
			return bytesSent;
		}

		private int SendServoTel(byte iServo, byte iVal, byte iSpeed)
		{
			byte[] bServoBytes = new byte[10];
			BitConverter.GetBytes(miActiveServos).CopyTo(bServoBytes, 0);
			bServoBytes[2] = iServo;
			bServoBytes[3] = iVal;
			bServoBytes[4] = iSpeed;
			return Send(CreateTel(2, bServoBytes));
		}
	}
}
