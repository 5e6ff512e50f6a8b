using System;
using System.Collections.Generic;

namespace SimCards
{
	/// <summary>
	/// A motherboard sent its first telegram from a new address.
	/// </summary>
	public class MotherEventArgs : EventArgs
	{
		public string IP { get; }
		public string Owner { get; }
		public string Den { get; }

		public MotherEventArgs(string sIP, string sOwner, string sDen)
		{
			IP = sIP;
			Owner = sOwner;
			Den = sDen;
		}
	}

	/// <summary>
	/// Inputs of a board changed; Inputs holds the changed pins with their new states.
	/// </summary>
	public class InputsEventArgs : EventArgs
	{
		public string IP { get; }
		public string Owner { get; }
		public string Den { get; }
		public SimCardBoardID ID { get; private set; }
		public List<BoardPin> Inputs { get; } = new List<BoardPin>();

		public InputsEventArgs(string sIP, string sOwner, string sDen, SimCardBoardID iID)
		{
			IP = sIP;
			Owner = sOwner;
			Den = sDen;
			ID = iID;
		}

		public void AddInput(BoardPin oPin, SimCardBoardID iID)
		{
			Inputs.Add(oPin);
			ID = iID;
		}
	}

	public class OutputEventArgs : EventArgs
	{
		public int OutNr { get; }
		public bool Val { get; }

		public OutputEventArgs(int iOutNr, bool bVal)
		{
			OutNr = iOutNr;
			Val = bVal;
		}
	}

	public class ServoEventArgs : EventArgs
	{
		public ServoNo Servo { get; }
		public byte Val { get; }

		public ServoEventArgs(ServoNo iServo, byte iVal)
		{
			Servo = iServo;
			Val = iVal;
		}
	}

	/// <summary>
	/// A daughter board appeared or went; the sender is the daughter.
	/// </summary>
	public class DaughterEventArgs : EventArgs
	{
		public string Owner { get; }
		public string IP { get; }
		public string MotherDen { get; }
		public string Den { get; }
		public SimCardBoardID ID { get; }

		public DaughterEventArgs(string sOwner, string sIP, string sMotherDen, string sDen, SimCardBoardID iID)
		{
			Owner = sOwner;
			IP = sIP;
			MotherDen = sMotherDen;
			Den = sDen;
			ID = iID;
		}
	}
}
