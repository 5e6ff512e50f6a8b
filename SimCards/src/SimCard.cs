using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace SimCards
{
	/// <summary>
	/// Base of every SimCard board: its identity, its connectors and the UDP client through which
	/// its telegrams reach the board.
	/// </summary>
	public abstract class SimCard
	{
		protected UdpClient moSendClient;
		protected IPEndPoint moBoardEp;
		protected List<BoardConnector> mlBoardConnectors = new List<BoardConnector>();

		public string Owner { get; set; }
		public SimCardBoardID ID { get; set; }
		public string Den { get; set; }
		public string FullDen { get; set; }
		public string Firmware { get; set; }
		public int HostPort { get; set; }
		public GartevoSim GartevoSimulator { get; set; }
		public IPAddress MotherBoardIP { get; set; }
		public bool ShowMessInConsole { get; set; }

		public string GetIP()
		{
			return MotherBoardIP.ToString();
		}

		/// <summary>
		/// Sends a telegram to the board and returns the bytes sent; 0 while the board address is
		/// not known yet.
		/// </summary>
		public virtual int Send(byte[] bytesToSend)
		{
			if (moSendClient == null) return 0;
			if (ShowMessInConsole) Console.WriteLine("Sent: {0}", PrintBytes(bytesToSend));
			return moSendClient.Send(bytesToSend, bytesToSend.Length, moBoardEp);
		}

		/// <summary>
		/// A 28-byte telegram: header, this board's ID at byte 2, the type at byte 3, the payload
		/// from byte 4 and the footer from byte 14.
		/// </summary>
		protected byte[] CreateTel(byte iType, byte[] bPayload)
		{
			byte[] MsgBytes = new byte[28];
			ConsS.SCTEL_HEAD.CopyTo(MsgBytes, 0);
			MsgBytes[2] = (byte)ID;
			MsgBytes[3] = iType;
			bPayload.CopyTo(MsgBytes, 4);
			ConsS.SCTEL_FOOT.CopyTo(MsgBytes, 14);
			return MsgBytes;
		}

		public virtual BoardConnector FindConnector(BoardConnID iConnID)
		{
			return mlBoardConnectors.Find(item => item.ID == iConnID);
		}

		public virtual BoardConnector FindConnector(string sDen)
		{
			return mlBoardConnectors.Find(item => item.Den == sDen);
		}

		public virtual BoardPin FindPin(BoardConnID iConnID, Byte iPinNo)
		{
			return FindConnector(iConnID).FindPin(iPinNo);
		}

		/// <summary>
		/// IO number 1-64 of a kind ("DI", "DO", "DY"): 1-32 lie on connector 1, 33-64 on
		/// connector 2.
		/// </summary>
		public BoardPin FindIOPin(Byte iIONo, string sType)
		{
			return FindConnector(sType + ((iIONo - 1) / 32 + 1)).FindIOPin((iIONo - 1) % 32);
		}

		/// <summary>
		/// True when both arrays hold the same bits; a null array always differs.
		/// </summary>
		public static bool CompareBitArrays(BitArray oBits1, BitArray oBits2)
		{
			if (oBits1 == null || oBits2 == null || oBits1.Count != oBits2.Count) return false;
			for (int i = 0; i < oBits1.Count; i++)
			{
				if (oBits1[i] != oBits2[i]) return false;
			}
			return true;
		}

		public static string PrintBytes(byte[] bytes)
		{
			return BitConverter.ToString(bytes).Replace("-", " ");
		}

		/// <summary>
		/// Displays are numbered 0-31, eight a group: group 1 holds 0-7, group 4 holds 24-31.
		/// </summary>
		public static byte GetGroup(byte iDispNr)
		{
			return (byte)(iDispNr / 8 + 1);
		}

		/// <summary>
		/// The digit of the display within its group, 1-8.
		/// </summary>
		public static int GetDispNr(byte iDispNr)
		{
			return iDispNr % 8 + 1;
		}

		public virtual bool Close()
		{
			moSendClient?.Close();
			moSendClient = null;
			return true;
		}
	}
}
