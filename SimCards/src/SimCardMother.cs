/*
 * Models a motherboard reached over UDP. It listens on a host port, decodes incoming status
 * packets into digital-input, analog-input and daughter-presence state, and raises events when
 * these change. It also builds 28-byte output and display telegrams and sends them to the board.
 * Incoming data goes from ReceiveInputs, or from the AsyncReceiveInputs/ReceiveCallback loop, into
 * ManageInputs, which dispatches on byte 4 of the packet. The first packet from a new address sets
 * the board address, Den (from bytes 2–3) and a fresh send client, so events that need Den fire
 * only after that. Paired current/previous BitArrays and five cached display-group arrays carry
 * state between calls: change detection compares each pair, then makes the current one the
 * previous one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Threading;

using Gartevo.Events;

namespace SimCards
{
	public class SimCardMother : SimCard
	{

		/// <summary>
		/// Daughters currently known, added by OnDaughterConnected or the ADC11 packet path and
		/// removed by RemoveDaughter; FindDaughter returns the first entry with a matching ID.
		/// </summary>
		private List<SimCardDaughter> mlDaughters;

		public bool AnalogInputsActivated { get; set; }

		/// <summary>
		/// Stays null until the first motherboard packet reaches CheckDaughters, which then stores
		/// each differing daughter-presence array here.
		/// </summary>
		private BitArray moPrevDaughterBits = null;

		private BitArray moCuDaughterBits;
		private BitArray moCuDigInputBits;
		private BitArray moPrevDigInputBits = null;
		private BitArray moCuDigOutputBits;
		private BitArray moPrevDigOutputBits = null;

		private byte miDisplaysBrightness = 8;
		private ArrayList mArrayListCuDispBytes;

		private BitArray moCuAnalogInputBits = null;
		private BitArray moPrevAnalogInputBits = null;

		/// <summary>
		/// Bytes 16–25 of the latest motherboard packet, replaced by ReadAI and read by GetPotVal.
		/// </summary>
		private byte[] miCuAnalogInputsBytes;

		private String msTag;

		/// <summary>
		/// Set by ReceiveCallback on another thread and polled by AsyncReceiveInputs to detect the
		/// first packet.
		/// </summary>
		private Boolean mbMessageReceived = false;
		private int miNoCommCycles;

		/// <summary>
		/// Long-lived client for the asynchronous receive loop, separate from the per-call client
		/// that ReceiveInputs opens and closes.
		/// </summary>
		private UdpClient moUdpClient;
		private int miRecTimeout;
		private IPAddress moMask = null;
		private IPAddress moGateway = null;

		public event EventHandler<MotherEventArgs> MotherConnected;
		public event EventHandler<InputsEventArgs> AllInputsChanged;
		public event EventHandler<InputsEventArgs> DigInputsChanged;
		public event EventHandler<InputsEventArgs> AnalogInputsChanged;
		public event EventHandler<InputsEventArgs> DaughterConfChanged;
		public event EventHandler<OutputEventArgs> DigOutChanged;

		public event EventHandler<ServoEventArgs> ServoValChanged;

		public event EventHandler<DaughterEventArgs> DaughterConnected;
		public event EventHandler<DaughterEventArgs> DaughterDisconnected;
		public event EventHandler<FsLogEventArgs> LogMessage;

		public SimCardMother(Int32 iHostPort, string sOwner)
		{
			Owner = sOwner;
			ID = SimCardBoardID.MotherBoard;
			Firmware = "1.6";
			SetHostIP("");
			HostPort = iHostPort;
			// Ports below 1160 select Prosim, 1161–1169 B737NG and 1171–1179 B737MAX; any other
			// port leaves GartevoSimulator unchanged.
			if (iHostPort < 1160) GartevoSimulator = GartevoSim.B737NG_Prosim;
			if ((iHostPort > 1160) && (iHostPort < 1170)) GartevoSimulator = GartevoSim.B737NG;
			if ((iHostPort > 1170) && (iHostPort < 1180)) GartevoSimulator = GartevoSim.B737MAX;

			// Used as Socket.ReceiveTimeout, so it is in milliseconds and bounds how long
			// ReceiveInputs blocks.
			miRecTimeout = 100;

			AnalogInputsActivated = false;
			mlDaughters = new List<SimCardDaughter>();
			mlBoardConnectors = new List<BoardConnector>();
			moCuDigInputBits = new BitArray(64);
			// All true, so the first motherboard packet is compared against all-on inputs: with
			// only inputs 1 and 3 on, the other 62 are listed as changed in the first
			// DigInputsChanged.
			moPrevDigInputBits = new BitArray(64, true);
			moCuDigOutputBits = new BitArray(64);
			moPrevDigOutputBits = new BitArray(64);

			byte[] ar = new byte[10];
			// One 10-byte array per display group, holding the telegram bytes 4–13 last sent for
			// that group so later sends can keep the other digits.
			mArrayListCuDispBytes = new ArrayList();
			// Each entry is a separate clone; adding ar itself five times would make all groups
			// share one buffer, and a write to one group would show in every group.
			mArrayListCuDispBytes.Add((byte[])ar.Clone());
			mArrayListCuDispBytes.Add((byte[])ar.Clone());
			mArrayListCuDispBytes.Add((byte[])ar.Clone());
			mArrayListCuDispBytes.Add((byte[])ar.Clone());
			mArrayListCuDispBytes.Add((byte[])ar.Clone());

			miCuAnalogInputsBytes = new byte[10];

			// Motherboard connectors and pins
			// Digital Inputs and Outputs
			BoardConnector oBC;
			oBC = new BoardConnector(BoardConnID.DI1, "DI1", "64 Digital Inputs", BoardConnType.IDC40, 40);
			mlBoardConnectors.Add(oBC);
			oBC = new BoardConnector(BoardConnID.DI2, "DI2", "64 Digital Inputs", BoardConnType.IDC40, 40);
			mlBoardConnectors.Add(oBC);
			oBC = new BoardConnector(BoardConnID.DO1, "DO1", "64 Digital Outputs", BoardConnType.IDC40, 40);
			mlBoardConnectors.Add(oBC);
			oBC = new BoardConnector(BoardConnID.DO2, "DO2", "64 Digital Outputs", BoardConnType.IDC40, 40);
			mlBoardConnectors.Add(oBC);
			//  Displays
			oBC = new BoardConnector(BoardConnID.DY1, "DY1", "32 Displays", BoardConnType.IDC40, 40);
			mlBoardConnectors.Add(oBC);
			oBC = new BoardConnector(BoardConnID.DY2, "DY2", "32 Displays", BoardConnType.IDC40, 40);
			mlBoardConnectors.Add(oBC);
			//  Analog Inputs
			for (int il = 1; il < 6; il++)
			{
				// All five terminal blocks share BoardConnID.ADC, so FindConnector by ID returns
				// only TADC1; the others are found by Den, such as "TADC3".
				oBC = new BoardConnector(BoardConnID.ADC, "TADC" + il.ToString(), "ADC Terminal Block", BoardConnType.ScrewTer3, 3);
				mlBoardConnectors.Add(oBC);
			}
		}

		private void OnLogMessage(object sender, FsLogEventArgs e)
		{
			LogMessage?.Invoke(sender, e);
		}

		private void OnDigOutChanged(object sender, OutputEventArgs e)
		{
			DigOutChanged?.Invoke(sender, e);
		}

		private void OnDisplaysChanged(object sender, OutputEventArgs e)
		{
			DigOutChanged?.Invoke(sender, e);
		}

		private void OnServoChanged(object sender, ServoEventArgs e)
		{
			ServoValChanged?.Invoke(sender, e);
		}

		private void MapConnectorsWithIO()
		{
		}

		/// <summary>
		/// Returns the first connector with this ID, or null when none matches.
		/// </summary>
		public override BoardConnector FindConnector(BoardConnID iConnID)
		{
			return mlBoardConnectors.Find(item => item.ID == iConnID);
		}

		public override BoardConnector FindConnector(string sDen)
		{
			return mlBoardConnectors.Find(item => item.Den == sDen);
		}

		/// <summary>
		/// The connector ID must be in the list; Find otherwise returns null and the FindPin call
		/// on it throws.
		/// </summary>
		public override BoardPin FindPin(BoardConnID iConnID, Byte iPinNo)
		{
			return mlBoardConnectors.Find(item => item.ID == iConnID).FindPin(iPinNo);
		}

		public List<SimCardDaughter> DaughtersList
		{
			get { return mlDaughters; }
		}

		public List<BoardConnector> BoardConnsList
		{
			get { return mlBoardConnectors; }
		}

		public Byte DisplaysBrightness
		{
			get { return miDisplaysBrightness; }
			set { miDisplaysBrightness = value; }
		}

		public UdpClient UdpClient
		{
			get { return moUdpClient; }
		}

		public int RecTimeout
		{
			get { return miRecTimeout; }
			set { miRecTimeout = value; }
		}

		public BitArray CuDigInputsBits
		{
			get { return moCuDigInputBits; }
			set { moCuDigInputBits = value; }
		}

		public BitArray PrevDigInputsBits
		{
			get { return moPrevDigInputBits; }
			set { moPrevDigInputBits = value; }
		}

		public BitArray CuDaughterBits
		{
			get { return moCuDaughterBits; }
			set { moCuDaughterBits = value; }
		}

		public bool GetCuDigInput(int iInput)
		{
			// Inputs are 1-based: 0, negative numbers or numbers past the array length return
			// false rather than throwing.
			if ((iInput > 0) && ((moCuDigInputBits.Count) > (iInput - 1))) return moCuDigInputBits[(iInput - 1)];
			else return false;
		}

		public BitArray CuDigOutputsBits
		{
			get { return moCuDigOutputBits; }
			set { moCuDigOutputBits = value; }
		}

		public BitArray PrevDigOutputsBits
		{
			get { return moPrevDigOutputBits; }
			set { moPrevDigOutputBits = value; }
		}

		public bool GetCuDigOut(int iOut)
		{
			// iOut is 1-based and must lie within the output array (1–64 for the initial 64 bits);
			// BitArray throws ArgumentOutOfRangeException otherwise.
			return moCuDigOutputBits[(iOut - 1)];
		}

		public byte[] GetCuDispBytes(byte iGroup)
		{
			// Returns the cached array itself, so writes into it update the cache, which
			// SendDisplay and SendDisplays rely on.
			return (byte[])mArrayListCuDispBytes[iGroup];
		}

		/// <summary>
		/// An empty string sets MotherBoardIP to the zero address, so the first packet from a board
		/// has a different address and the other overload adopts it.
		/// </summary>
		private void SetHostIP(string sIP)
		{
			// Find the Motherboard IP in the subnetwork
			if (!string.IsNullOrEmpty(sIP)) MotherBoardIP = IPAddress.Parse(sIP); 
			else MotherBoardIP = new IPAddress(0L);
			moMask = IPAddress.Parse("255.255.255.0");
			moGateway = IPAddress.Parse("192.168.1.1");
		}

		private void SetHostIP(IPEndPoint e, Byte[] receiveBytes)
		{
			// Runs only when the sender differs from the known address; repeated packets from the
			// same board skip the rebuild.
			if (MotherBoardIP.ToString() != e.Address.ToString())
			{
				// Find the Motherboard IP in the subnetwork
				MotherBoardIP = e.Address;
				// Den is the hex text of bytes 2 and 3, e.g. bytes 26 and 3 give "1A03".
				Den = receiveBytes[2].ToString("X2") + receiveBytes[3].ToString("X2");
				FullDen = "SimCard SC-MB" + Den;
				// The old send client is closed before it is replaced so that a board address
				// change does not leave an extra socket open.
				if (moSendClient != null) moSendClient.Close();
				moSendClient = new UdpClient();
				// Replies go to the new address on SimCardsMger.ClientPort, not on HostPort.
				moBoardEp = new IPEndPoint(MotherBoardIP, SimCardsMger.ClientPort);
			}
		}

		public SimCardDaughter FindDaughter(SimCardBoardID iID)
		{
			return mlDaughters.Find(item => item.ID == iID);
		}

		/// <summary>
		/// Static, so these events are shared by every SimCardMother instance.
		/// </summary>
		private static ManualResetEvent receiveDone = new ManualResetEvent(false);
		private static ManualResetEvent sendDone = new ManualResetEvent(false);

		public void ReceiveInputs(bool bManageInputs = true, bool bConsole = false)
		{
			UdpClient ReceiveUdp = null;

			try
			{
				ShowMessInConsole = bConsole;
				if (ShowMessInConsole) Console.WriteLine("listening sync for messages");
				// A new socket is bound to HostPort on each call and closed before returning, so
				// this cannot run while AsyncReceiveInputs' client holds the same port.
				ReceiveUdp = new UdpClient(HostPort);

				IPEndPoint ipReceiveEP = new IPEndPoint(IPAddress.Any, HostPort);
				ReceiveUdp.Client.ReceiveTimeout = RecTimeout;
				// Blocks for at most RecTimeout ms; a timeout raises SocketException, which is
				// logged and the socket closed.
				Byte[] receiveBytes = ReceiveUdp.Receive(ref ipReceiveEP);
				// Set host ip
				if (MotherBoardIP.ToString() != ipReceiveEP.Address.ToString()) SetHostIP(ipReceiveEP, receiveBytes);

				// bManageInputs false only reads a packet and updates the board address, with no
				// input decoding or events.
				if (bManageInputs) ManageInputs(receiveBytes);
				ReceiveUdp.Close();
				if (ShowMessInConsole) Console.WriteLine("Received: {0}", PrintBytes(receiveBytes));

			}
			catch (SocketException e)
			{
				OnLogMessage(this, new FsLogEventArgs("Exception SimCardMother: ReceiveInputs: " + e.Message + " / " + e.TargetSite, true));
				if (ReceiveUdp != null) ReceiveUdp.Close();
			}
			catch (Exception e)
			{
				OnLogMessage(this, new FsLogEventArgs("Exception SimCardMother: ReceiveInputs: " + e.Message + " / " + e.TargetSite, true));
				if (ReceiveUdp != null) ReceiveUdp.Close();
			}

		}
		public bool AsyncReceiveInputs(bool bConsole = false)
		{
			bool bRes = true;
			// Receive a message and write it to console.
			try
			{
				ShowMessInConsole = bConsole;
				mbMessageReceived = false;
				IPEndPoint ipReceiveEP = new IPEndPoint(IPAddress.Any, HostPort);
				// Binding to HostPort directly; the client is kept in moUdpClient so the callback
				// can keep receiving after this method returns.
				moUdpClient = new UdpClient(ipReceiveEP);
				if (ShowMessInConsole) Console.WriteLine("listening for messages");
				// The callback re-arms itself after every packet, so once started it keeps
				// receiving until Close clears moUdpClient or an exception closes it.
				moUdpClient.BeginReceive(new AsyncCallback(ReceiveCallback), null);
				DateTime StartTime = DateTime.Now;
				DateTime CurrentTime;
				// wait up to 3 seconds for a message
				while (!mbMessageReceived)
				{
					System.Threading.Thread.Sleep(10);
					CurrentTime = DateTime.Now;
					// Polled every 10 ms; after 3 s without a packet the method returns false, but
					// the pending receive stays armed.
					if ((CurrentTime - StartTime).TotalSeconds > 3)
					{
						bRes = false;
						break;
					}
				}
			}
			catch (SocketException e)
			{
				OnLogMessage(this, new FsLogEventArgs("Exception SimCardMother: AsyncReceiveInputs: " + e.Message + " / " + e.TargetSite, true));
				bRes = false;
				if (moUdpClient != null) moUdpClient.Close();
			}
			catch (Exception e)
			{
				OnLogMessage(this, new FsLogEventArgs("Exception SimCardMother: AsyncReceiveInputs: " + e.Message + " / " + e.TargetSite, true));
				bRes = false;
			}

			return bRes;
		}

		/// <summary>
		/// Receive callback for the function AsyncReceiveInputs
		/// </summary>
		/// <param name="ar"></param>
		private void ReceiveCallback(IAsyncResult ar)
		{
			try
			{
				// Placeholder endpoint that EndReceive overwrites with the sender's address.
				IPEndPoint ipReceiveEP = new IPEndPoint(0, 0);

				// After Close sets moUdpClient to null, a late callback does nothing and the loop
				// ends without re-arming.
				if (moUdpClient != null)
				{
					Byte[] receiveBytes = moUdpClient.EndReceive(ar, ref ipReceiveEP);

					if (ShowMessInConsole) Console.WriteLine("Received: {0}", PrintBytes(receiveBytes));
					// Set host ip
					if (MotherBoardIP.ToString() != ipReceiveEP.Address.ToString())
					{
						SetHostIP(ipReceiveEP, receiveBytes);
						// MotherConnected fires once per newly seen board address, after Den has
						// been set from the packet.
						MotherConnected?.Invoke(this, new MotherEventArgs(MotherBoardIP.ToString(), Owner, Den));
					}

					ManageInputs(receiveBytes);
					mbMessageReceived = true;

					// Re-armed only after ManageInputs returns, so packets are processed one at a
					// time in arrival order.
					moUdpClient.BeginReceive(new AsyncCallback(ReceiveCallback), null);
				}
			}
			catch (SocketException e)
			{
				OnLogMessage(this, new FsLogEventArgs("Exception SimCardMother: ReceiveCallback: " + e.Message + " / " + e.TargetSite, true));
				// Closing here stops the loop; AsyncReceiveInputs must be called again to resume
				// receiving.
				if (moUdpClient != null) moUdpClient.Close();
			}
			catch (Exception e)
			{
				OnLogMessage(this, new FsLogEventArgs("Exception SimCardMother: ReceiveCallback: " + e.Message + " / " + e.TargetSite, true));
				if (moUdpClient != null) moUdpClient.Close();
			}
		}

		private void ManageInputs(byte[] receiveBytes)
		{
			try
			{
				// Byte 4 names the source board; values with no matching case are ignored.
				InputsSource iInpSrc = (InputsSource)receiveBytes[4];
				switch (iInpSrc)
				{
					case InputsSource.MotherBoard:
						{
							SCMB_Inputs(receiveBytes);
							break;
						}
					case InputsSource.Inp64_1:
						{
							Inp64Daughter_Inputs(receiveBytes, SimCardBoardID.Inp64_1);
							break;
						}
					case InputsSource.Inp64_2:
						{
							Inp64Daughter_Inputs(receiveBytes, SimCardBoardID.Inp64_2);
							break;
						}
					case InputsSource.ADC11:
						{
							ADC11Daughter_Inputs(receiveBytes);
							break;
						}
				}
			}
			catch (SocketException e)
			{
				// Exceptions rethrown by the handlers below end here and are logged, so a bad
				// packet never stops the receive loop.
				OnLogMessage(this, new FsLogEventArgs("Exception SimCardMother: ManageInputs: " + e.Message + " / " + e.TargetSite, true));
			}
			catch (Exception e)
			{
				OnLogMessage(this, new FsLogEventArgs("Exception SimCardMother: ManageInputs: " + e.Message + " / " + e.TargetSite, true));
			}
		}

		private void SCMB_Inputs(byte[] receiveBytes)
		{
			try
			{
				// Daughter presence is processed before inputs, so connect and disconnect events
				// precede the input events of the same packet.
				CheckDaughters(receiveBytes);
				ReadDI(receiveBytes);

				// Analog Inputs
				if (AnalogInputsActivated) ReadAI(receiveBytes);

			}
			catch (Exception e)
			{
				throw e;
			}
		}

		private void Inp64Daughter_Inputs(byte[] receiveBytes, SimCardBoardID iID)
		{
			try
			{
				// A 64-input daughter is registered on its first packet through
				// OnDaughterConnected, which also raises DaughterConnected.
				DigInputsDaughter oDI64Daughter = (DigInputsDaughter)FindDaughter(iID);
				if (oDI64Daughter == null)
				{
					oDI64Daughter = (DigInputsDaughter)OnDaughterConnected(iID);
				}
				// Events follow only when the daughter's ReadDI returns true; the pin list is
				// filled only once a previous array exists.
				if (oDI64Daughter.ReadDI(receiveBytes))
				{
					InputsEventArgs oInpThrgArgs = new InputsEventArgs(MotherBoardIP.ToString(), Owner, oDI64Daughter.Den, iID);
					if (oDI64Daughter.PrevDigInputsBits != null)
					{
						// BitArray.Xor rewrites the previous array in place into the change mask;
						// it is replaced with the current array right after the event.
						BitArray oChangedBits = oDI64Daughter.PrevDigInputsBits.Xor(oDI64Daughter.CuDigInputsBits);
						Byte i = 0;
						foreach (bool bBit in oChangedBits)
						{
							if (bBit)
							{
								BoardPin oPin = oDI64Daughter.FindIOPin((Byte)(i + 1), "DI");
								oPin.State = oDI64Daughter.CuDigInputsBits[i];
								oInpThrgArgs.AddInput(oPin, iID);
	                        }
							i++;
						}
					}
	                DigInputsChanged?.Invoke(this, oInpThrgArgs);
					// Previous and current now reference the same array until the daughter's next
					// ReadDI supplies a new one.
					oDI64Daughter.PrevDigInputsBits = oDI64Daughter.CuDigInputsBits;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		private void ADC11Daughter_Inputs(byte[] receiveBytes)
		{
			// A missing analog daughter is created and added directly, without DaughterConnected
			// or a LogMessage subscription.
			AnalogInputsDaughter oADC11Daughter = (AnalogInputsDaughter)FindDaughter(SimCardBoardID.AnalogInp11);
			if (oADC11Daughter == null)
			{
				oADC11Daughter = new AnalogInputsDaughter(this);
				mlDaughters.Add(oADC11Daughter);
			}
			oADC11Daughter.ReadAnalogInputs(receiveBytes);
			// Raised on every ADC11 packet, with no change check and no values in the arguments.
			AnalogInputsChanged?.Invoke(this, new InputsEventArgs(MotherBoardIP.ToString(), Owner, 
									oADC11Daughter.Den, SimCardBoardID.AnalogInp11));

		}

		private bool CheckDaughters(byte[] receiveBytes)
		{
			bool bRes = false;
			moCuDaughterBits = null;
			// The byte is widened to a 16-bit value, so the array has 16 bits but only the eight
			// from byte 5 can be set.
			moCuDaughterBits = new BitArray(BitConverter.GetBytes((short)receiveBytes[5]));

			// The loop below runs only when the presence pattern differs from the stored one.
			if (!CompareBitArrays(moCuDaughterBits, moPrevDaughterBits))
			{
				moPrevDaughterBits = moCuDaughterBits;

				// Out64_1 (bit 0)
				SimCardDaughter oSmDaug = null;
				Byte i = 0;
				foreach (bool bBit in moCuDaughterBits)
				{
					// The bit index is cast to DaughterPos; only positions that match one of these
					// six cases act, and 64-input daughters are found from their own packets
					// instead.
					switch ((DaughterPos)i)
					{
						case DaughterPos.Out64_1:
							{
								oSmDaug = FindDaughter(SimCardBoardID.Out64_1);
								// A set bit with no daughter creates one, a clear bit with an
								// existing daughter removes it, and matching states are left
								// alone.
								if ((oSmDaug == null) & (bBit))
								{
									OnDaughterConnected(SimCardBoardID.Out64_1);
								}
								else
								{
									if ((oSmDaug != null) && (!bBit))
									{
										RemoveDaughter(SimCardBoardID.Out64_1);
									}
								}
								break;
							}
						case DaughterPos.Out64_2:
							{
								oSmDaug = FindDaughter(SimCardBoardID.Out64_2);
								if ((oSmDaug == null) & (bBit))
								{
									OnDaughterConnected(SimCardBoardID.Out64_2);
								}
								else
								{
									if ((oSmDaug != null) && (!bBit))
									{
										RemoveDaughter(SimCardBoardID.Out64_2);
									}
								}
								break;
							}
						case DaughterPos.Servos14:
							{
								oSmDaug = FindDaughter(SimCardBoardID.Servos14);
								if ((oSmDaug == null) & (bBit))
								{
									OnDaughterConnected(SimCardBoardID.Servos14);
								}
								else
								{
									if ((oSmDaug != null) && (!bBit))
									{
										RemoveDaughter(SimCardBoardID.Servos14);
									}
								}
								break;
							}
						case DaughterPos.Displays32_1:
							{
								oSmDaug = FindDaughter(SimCardBoardID.Displays32_1);
								if ((oSmDaug == null) & (bBit))
								{
									OnDaughterConnected(SimCardBoardID.Displays32_1);
								}
								else
								{
									if ((oSmDaug != null) && (!bBit))
									{
										RemoveDaughter(SimCardBoardID.Displays32_1);
									}
								}
								break;
							}
						case DaughterPos.ADC11:
							{
								oSmDaug = FindDaughter(SimCardBoardID.AnalogInp11);
								if ((oSmDaug == null) & (bBit))
								{
									OnDaughterConnected(SimCardBoardID.AnalogInp11);
								}
								else
								{
									if ((oSmDaug != null) && (!bBit))
									{
										RemoveDaughter(SimCardBoardID.AnalogInp11);
									}
								}
								break;
							}
						case DaughterPos.Displays32_2:
							{
								oSmDaug = FindDaughter(SimCardBoardID.Displays32_2);
								if ((oSmDaug == null) & (bBit))
								{
									OnDaughterConnected(SimCardBoardID.Displays32_2);
								}
								else
								{
									if ((oSmDaug != null) && (!bBit))
									{
										RemoveDaughter(SimCardBoardID.Displays32_2);
									}
								}
								break;
							}
					}
					i++;
				}
				bRes = true;
				// Den is empty until a packet has set the board identity, so this event is held
				// back until then.
				if (!string.IsNullOrEmpty(Den))
				{
	                DaughterConfChanged?.Invoke(this, new InputsEventArgs(MotherBoardIP.ToString(), Owner, Den, SimCardBoardID.MotherBoard));
	            }
            }
			return bRes;
		}

		private bool ReadDI(byte[] receiveBytes)
		{
			bool bRes = false;
			try
			{
				moCuDigInputBits = null;
				// Bytes 8–15 give 64 inputs, least significant bit first: byte 8 = 5 means inputs
				// 1 and 3 are on.
				moCuDigInputBits = new BitArray(receiveBytes.Skip(8).Take(8).ToArray());
				if (!CompareBitArrays(moCuDigInputBits, moPrevDigInputBits))
				{
					// DI1 takes bytes 8–11 (inputs 1–32) and DI2 bytes 12–15 (inputs 33–64).
					FindConnector(BoardConnID.DI1).SetPinsState(new BitArray(receiveBytes.Skip(8).Take(4).ToArray()));
					FindConnector(BoardConnID.DI2).SetPinsState(new BitArray(receiveBytes.Skip(12).Take(4).ToArray()));

					bRes = true;
					// Pin states and the previous array are updated even while Den is empty; only
					// the event is held back.
					if (!string.IsNullOrEmpty(Den))
					{
						InputsEventArgs oInpThrgArgs = new InputsEventArgs(MotherBoardIP.ToString(), Owner, Den, SimCardBoardID.MotherBoard);
						if (moPrevDigInputBits != null)
						{
							// Xor throws if the lengths differ, so a packet shorter than 16 bytes
							// yields a short array and the error ends up logged by ManageInputs.
							BitArray oChangedBits = moPrevDigInputBits.Xor(moCuDigInputBits);
							Byte i = 0;
							foreach (bool bBit in oChangedBits)
							{
								if (bBit)
								{
									BoardPin oPin = FindIOPin((Byte)(i + 1), "DI");
									oPin.State = CuDigInputsBits[i];
									oInpThrgArgs.AddInput(oPin, SimCardBoardID.MotherBoard);
								}
								i++;
							}
						}
						DigInputsChanged?.Invoke(this, oInpThrgArgs);
					}
					// Stored even when no event was raised, so the next packet is compared against
					// this one.
					moPrevDigInputBits = moCuDigInputBits;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return bRes;
		}

		private bool ReadAI(byte[] receiveBytes)
		{
			bool bRes = false;
			// Ten bytes from offset 16; this runs only when AnalogInputsActivated is true.
			miCuAnalogInputsBytes = receiveBytes.Skip(16).Take(10).ToArray();
			moCuAnalogInputBits = null;
			// Change detection works on the raw bytes; the event carries no values, and listeners
			// read them with GetPotVal.
			moCuAnalogInputBits = new BitArray(miCuAnalogInputsBytes);

			if (!CompareBitArrays(moCuAnalogInputBits, moPrevAnalogInputBits))
			{
				moPrevAnalogInputBits = moCuAnalogInputBits;
				bRes = true;
				if (!string.IsNullOrEmpty(Den))
				{
				    AnalogInputsChanged?.Invoke(this, new InputsEventArgs(MotherBoardIP.ToString(), Owner, Den, SimCardBoardID.MotherBoard));
                }
			}
			return bRes;
		}

		public Int32 GetPotVal(Byte iPot)
		{
			byte[] PotBytes;

			// iPot is a byte offset, not a potentiometer number: offsets 0, 2, 4, 6 and 8 read the
			// five non-overlapping pairs, offset 9 reads one byte and offsets of 10 or more read
			// none and return 0.
			PotBytes = miCuAnalogInputsBytes.Skip(iPot).Take(2).ToArray();
			BitArray PotBits = new BitArray(PotBytes);
			//  convert bitarray to int
			return getIntFromBitArray(PotBits);
		}

		private Int32 getIntFromBitArray(BitArray bitArray)
		{
			int[] array = new int[1];
			// Bits are packed least significant first, so the bytes 52 and 18 give 52 + 18 × 256 =
			// 4660; arrays of more than 32 bits would make CopyTo throw.
			bitArray.CopyTo(array, 0);
			return array[0];
		}

		private byte[] CreateOutTel(byte iOutsType, int iOutNr, bool bVal)
		{
			byte[] MsgBytes = new byte[28];
			byte[] bOutputsBytes = new byte[10];
			// Updates the cached output state first so that the telegram carries every output;
			// e.g. output 10 on sets bit 9, which is bit 1 of telegram byte 5.
			moCuDigOutputBits.Set(iOutNr - 1, bVal);
			// 64 bits fill eight bytes, so bytes 12 and 13 of the telegram stay zero.
			moCuDigOutputBits.CopyTo(bOutputsBytes, 0);
			ConsS.SCTEL_HEAD.CopyTo(MsgBytes, 0);
			MsgBytes[2] = (byte)ID;
			MsgBytes[3] = iOutsType;
			bOutputsBytes.CopyTo(MsgBytes, 4);
			ConsS.SCTEL_FOOT.CopyTo(MsgBytes, 14);

			return MsgBytes;
		}

		private byte[] CreateOutTel(byte iOutsType, byte[] bytesToSend)
		{
			byte[] MsgBytes = new byte[28];
			// The cache is rebuilt from only the first eight bytes, but the whole array goes into
			// the telegram.
			moCuDigOutputBits = new BitArray(bytesToSend.Skip(0).Take(8).ToArray());
			moPrevDigOutputBits = moCuDigOutputBits;
			ConsS.SCTEL_HEAD.CopyTo(MsgBytes, 0);
			MsgBytes[2] = (byte)ID;
			MsgBytes[3] = iOutsType;
			// Arrays longer than 24 bytes make CopyTo throw, and anything past index 13 sits where
			// the footer is written next.
			bytesToSend.CopyTo(MsgBytes, 4);
			ConsS.SCTEL_FOOT.CopyTo(MsgBytes, 14);

			return MsgBytes;
		}

		private byte[] CreateDispTel(bool bKeepPrevValInGroup, byte iGroup)
		{
			byte[] MsgBytes = new byte[28];
			try
			{
				byte[] bDisplaysBytes;
				// The cached group slice starts at telegram byte 4 and ends at byte 13, so its
				// group-selector and brightness bytes are overwritten: byte 13 here and byte 4 by
				// the caller.
				if (bKeepPrevValInGroup) bDisplaysBytes = GetCuDispBytes(iGroup);
				else bDisplaysBytes = new byte[10];
				// Covers a group whose cached entry is null, so the telegram always starts from
				// ten bytes.
				if (bDisplaysBytes == null) bDisplaysBytes = new byte[10];
				ConsS.SCTEL_HEAD.CopyTo(MsgBytes, 0);
				MsgBytes[2] = (byte)ID;
				// Type Display marks a display telegram. Byte 4 is the group selector, bytes 5–12
				// the eight digit slots, and byte 13 the brightness.
				MsgBytes[3] = (byte)OutType.Display;
				//  MsgBytes[5] - MsgBytes[12] displays
				bDisplaysBytes.CopyTo(MsgBytes, 4);
				//  MsgBytes[13] display brightness
				MsgBytes[13] = DisplaysBrightness;
				//  MsgBytes[14] - MsgBytes[27] Footer
				ConsS.SCTEL_FOOT.CopyTo(MsgBytes, 14);
			}
			catch (Exception e)
			{
				throw e;
			}
			return MsgBytes;
		}

		public int Send(byte iOutsType, byte[] bytesToSend)
		{
			int bytesSent = 0;
			byte[] MsgBytes = CreateOutTel(iOutsType, bytesToSend);
			bytesSent = Send(MsgBytes);
			moPrevDigOutputBits = moCuDigOutputBits;
			return bytesSent;
		}

		public int Send(byte iOutsType, int iOutNr, bool bVal)
		{
			int bytesSent = 0;
			byte[] MsgBytes = CreateOutTel(iOutsType, iOutNr, bVal);
			bytesSent = Send(MsgBytes);
			moPrevDigOutputBits = moCuDigOutputBits;
			// Raised after sending, with the 1-based output number and the new value.
			DigOutChanged?.Invoke(this,new OutputEventArgs(iOutNr, bVal));
			return bytesSent;
		}

		public int SendDigOut(int iOutNr, bool bVal)
		{
			return Send((byte)OutType.DigOut, iOutNr, bVal);
		}

		public int SendShortCmd(int iOutNr, int iMils)
		{
			int bytesSent = SendDigOut(iOutNr, true);
			// Blocks the calling thread for iMils ms between the on and off telegrams; the result
			// is the byte count of the off telegram.
			System.Threading.Thread.Sleep(iMils);
			bytesSent = SendDigOut(iOutNr, false);
			return bytesSent;
		}

		public int SendAllDigOuts(bool bVal)
		{
			byte[] iDigBits;
			int bytesSent = 0;
			if (bVal) iDigBits = ConsS.DIGOUTS_ALLON;
			else iDigBits = ConsS.DIGOUTS_ALLOFF;

			// Sends the whole preset block as output type DigOut, which also replaces the cached
			// output bits.
			bytesSent = Send((byte)OutType.DigOut, iDigBits);
			return bytesSent;
		}

		public int SendDisplay(Byte iDispNr, Byte iVal, bool bKeepPrevValInGroup = true, bool bPoint = false)
		{
			int bytesSent = 0;
			try
            {
				byte[] MsgBytes = CreateDispTel(bKeepPrevValInGroup, GetGroup(iDispNr));
				// The group selector has to be set after CreateDispTel, whose copied slice fills
				// byte 4 with the cached value.
				MsgBytes[4] = GetGroup(iDispNr);
				int iDispIndex = GetDispNr(iDispNr);

				// Bit 7 of a digit byte carries the decimal point.
				if (bPoint) iVal |= 128;
				MsgBytes[iDispIndex + 4] = iVal;
				bytesSent = Send(MsgBytes);
				// Caches telegram bytes 4–13 for this group, so a later send that keeps previous
				// values rebuilds every digit.
				Array.Copy(MsgBytes, 4, GetCuDispBytes(GetGroup(iDispNr)), 0, 10);

			}
			catch (Exception e)
			{
				throw e;
			}

			return bytesSent;
		}

		public int SendDisplay(Byte iDispNr, string sVal, bool bKeepPrevValInGroup = true, bool bPoint = false)
		{
			int bytesSent = 0;
			try
			{
				byte[] MsgBytes = CreateDispTel(bKeepPrevValInGroup, GetGroup(iDispNr));
				MsgBytes[4] = GetGroup(iDispNr);
				int iDispIndex = GetDispNr(iDispNr);

				// Only the first converted symbol is used; an empty conversion still sends the
				// telegram with the group's other digits.
				byte[] bValArray = SimCardsMger.ConvertAsciiToDisplays(sVal, false);
				if (bValArray.Length != 0)
				{
					if (bPoint) bValArray[0] |= 128;
					MsgBytes[iDispIndex + 4] = bValArray[0];
				}

				bytesSent = Send(MsgBytes);
				Array.Copy(MsgBytes, 4, GetCuDispBytes(GetGroup(iDispNr)), 0, 10);

			}
			catch (Exception e)
			{
				throw e;
			}
			return bytesSent;
		}

		public int SendDisplays(Byte iFirstDispNr, string sVal, bool bKeepPrevValInGroup = true, bool bReverse = false, 
												short iPointPos = 0)
		{
			int bytesSent = 0;
			try
			{
				byte bGroupSel = GetGroup(iFirstDispNr);
				byte[] MsgBytes = CreateDispTel(bKeepPrevValInGroup, bGroupSel);
				MsgBytes[4] = bGroupSel;
				int iDispIndex = GetDispNr(iFirstDispNr);

				byte[] bValArray = SimCardsMger.ConvertAsciiToDisplays(sVal, bReverse);
				if(iPointPos > 0)
                {
					// iPointPos indexes the converted array, so position 0 cannot receive a point
					// through this parameter.
					bValArray[iPointPos] = (byte)(bValArray[iPointPos] | 128);
				}
				// Digits past the last of the group's eight are dropped.
				Array.Copy(bValArray, 0, MsgBytes, (iDispIndex + 4), Math.Min(bValArray.Length, 9 - iDispIndex));

				bytesSent = Send(MsgBytes);
				Byte[] bBytes = new byte[10];
				Array.Copy(MsgBytes, 4, bBytes, 0, 10);
				// Replacing the list entry has the same effect as copying into the cached array in
				// the other overloads.
				mArrayListCuDispBytes.RemoveAt(bGroupSel);
				mArrayListCuDispBytes.Insert(bGroupSel, bBytes);

			}
			catch (Exception e)
			{
				throw e;
			}
			return bytesSent;
		}

		public int SendDisplays(Byte iFirstDispNr, byte[] bytesDisplays, bool bKeepPrevValInGroup = true, bool bReverse = false)
		{
			int bytesSent = 0;
			try
            {
				byte[] MsgBytes = CreateDispTel(bKeepPrevValInGroup, GetGroup(iFirstDispNr));
				MsgBytes[4] = GetGroup(iFirstDispNr);
				int iDispIndex = GetDispNr(iFirstDispNr);
				// Digits are copied from the slot GetDispNr returns to the end of the group; from
				// slot 6, at most three bytes go into bytes 10–12.
				Array.Copy(bytesDisplays, 0, MsgBytes, (iDispIndex + 4), Math.Min(bytesDisplays.Length, 9 - iDispIndex));
				bytesSent = Send(MsgBytes);
				Array.Copy(MsgBytes, 4, GetCuDispBytes(GetGroup(iFirstDispNr)), 0, 10);
			}
			catch (Exception e)
			{
				throw e;
			}
			return bytesSent;
		}

		public int SendAllDisp(string sVal, bool bKeepPrevValInGroup = true, bool bPoints = false)
		{
			byte[] bValArray = SimCardsMger.ConvertAsciiToDisplays(sVal, false);
			// Only the first converted symbol is sent to every digit; an empty conversion sends
			// nothing and returns 0.
			if (bValArray.Length != 0) return SendAllDisp(bValArray[0], bKeepPrevValInGroup, bPoints);
					else return 0;
		}


		public int SendAllDisp(byte iVal, bool bKeepPrevValInGroup = true, bool bPoints = false)
		{
			int bytesSent =0;
			try
			{

				byte[] bBytes = new Byte[10];
				if (bPoints) iVal |= 128;
				byte[] MsgBytes = CreateDispTel(bKeepPrevValInGroup, (byte)SimCardDispGroup.Group1);
				// Bytes 5–12 are the eight digit slots; the telegram starts from group 1's cache,
				// so all groups receive group 1's remaining digits.
				for (Int32 i = 5; i < 13; i++)
				{
					// Keeping previous values merges bits instead of replacing them: a cached 6
					// with a point (128) becomes 134.
					if (bKeepPrevValInGroup) MsgBytes[i] |= iVal;
					else MsgBytes[i] = iVal;

				}
				// The same telegram goes to each group, changing only byte 4; each group value is
				// also used as the index into the five cached arrays, and only the last send's
				// byte count is returned.
				foreach (SimCardDispGroup gItem in Enum.GetValues(typeof(SimCardDispGroup)))
				{
					MsgBytes[4] = Convert.ToByte(gItem);
					bytesSent = Send(MsgBytes);
					Array.Copy(MsgBytes, 4, GetCuDispBytes((byte)gItem), 0, 10);
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			return bytesSent;
		}

		/// <summary>
		/// End the send. The endsend must be invoked after asynchronous communication using sockets
		/// </summary>
		/// <param name="ar"></param>
		private static void SendCallback(IAsyncResult ar)
		{
			// The async state must be the Socket itself; completion signals the static sendDone
			// shared by all instances.
			try
			{
				// Retrieve the socket from the state object.  
				Socket client = (Socket)ar.AsyncState;

				// Complete sending the data to the remote device.  
				int bytesSent = client.EndSend(ar);

				// Signal that all bytes have been sent.  
				sendDone.Set();
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public  SimCardDaughter OnDaughterConnected(SimCardBoardID iID)
		{
			SimCardDaughter oSmDaug = null;
			// Input, output and display daughters take the ID so the two boards of each type can
			// be told apart; servo and analog daughters have one fixed ID each.
			switch (iID)
			{
				case SimCardBoardID.Inp64_1:
				case SimCardBoardID.Inp64_2:
					{
						oSmDaug = new DigInputsDaughter(this, iID);
						oSmDaug.LogMessage += OnLogMessage;
						break;
					}
				case SimCardBoardID.Out64_1:
				case SimCardBoardID.Out64_2:
					{
						oSmDaug = new DigOutputsDaughter(this, iID);
						((DigOutputsDaughter)oSmDaug).DigOutChanged += OnDigOutChanged;
						oSmDaug.LogMessage += OnLogMessage;
						break;
					}
				case SimCardBoardID.Displays32_1:
				case SimCardBoardID.Displays32_2:
					{
						oSmDaug = new DisplaysDaughter(this, iID);
						oSmDaug.LogMessage += OnLogMessage;
						break;
					}
				case SimCardBoardID.Servos14:
					{
						oSmDaug = new ServosDaughter(this);
						((ServosDaughter)oSmDaug).ServoValChanged += OnServoChanged;
						oSmDaug.LogMessage += OnLogMessage;
					}
					break;
				case SimCardBoardID.AnalogInp11:
					{
						oSmDaug = new AnalogInputsDaughter(this);
						oSmDaug.LogMessage += OnLogMessage;
					}
					break;
			}
			// The daughter is added before the event so that handlers calling FindDaughter already
			// see it.
			mlDaughters.Add(oSmDaug);
			// The daughter object is the event sender, and the arguments carry both the
			// motherboard's Den and the daughter's.
			DaughterConnected?.Invoke(oSmDaug, new DaughterEventArgs(Owner, MotherBoardIP.ToString(), Den, oSmDaug.Den, iID));
			return oSmDaug;
		}

		private bool RemoveDaughter(SimCardBoardID iID = SimCardBoardID.MotherBoard)
		{
			bool bRes = true;
			SimCardDaughter oSmDaug = null;
			oSmDaug = FindDaughter(iID);
			if (oSmDaug != null)
			{

				// Only the first matching daughter is removed; the event then fires with the
				// removed object as sender, and false means no daughter had that ID.
				mlDaughters.Remove(oSmDaug);
				DaughterDisconnected?.Invoke(oSmDaug, new DaughterEventArgs(Owner, MotherBoardIP.ToString(), Den, oSmDaug.Den, iID));
			}
			else bRes = false;

			return bRes;
		}

		/// <summary>
		///  Closes the Motherboard object
		/// </summary>
		public override bool Close()
		{
			bool bRes = true;

			// The base class is closed first; then the receive client is closed, disposed and set
			// to null.
			base.Close();
			if (moUdpClient != null) moUdpClient.Close();
			moUdpClient?.Dispose();
			// Clearing the reference makes any receive callback still pending return without
			// re-arming.
			moUdpClient = null;

			foreach (SimCardDaughter oDBoard in mlDaughters)
			{
			}
			foreach (BoardConnector oBC in mlBoardConnectors)
			{
			}
			return bRes;
		}
	}
}
