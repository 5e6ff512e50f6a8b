/*
 * Keeps a static registry of mother boards reached over the network and fans display,
 * digital-output, brightness and servo commands out to them and to their daughter boards.
 * CreateMotherBoard adds each board to the shared list and subscribes static forwarders to the
 * board's events, so a subscriber to the static events here hears from every registered board.
 * Lookups resolve a board from its Den text, where a '-' suffix selects a daughter under the
 * mother named by the prefix. Most commands take an optional mother Den that falls back to
 * ActiveMotherBoard, and the registry must exist, through the constructor or CreateMotherBoard,
 * before the loops over all boards run. General helpers cover text-to-segment conversion, ping,
 * DNS, ARP and local address lookups, and Close deletes every board.
 */
using System;
using System.Net.NetworkInformation;
using System.Net;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Net.Sockets;

using Gartevo.Events;

namespace SimCards
{
    /// <summary>
    /// All members are static except the constructor and GetPotVal, so every instance shares one
    /// board list, one set of events and one ClientPort.
    /// </summary>
    public class SimCardsMger
    {
        #region Constants

        /// <summary>
        /// Set to true by the constructor and to the caller's bKeep by AsyncRecInputs_AllSC once
        /// the receive tasks have been started.
        /// </summary>
        private static bool KeepReceiving = true;
        private static Byte[] miTelegram = new Byte[28];

        #endregion

        #region Variables
        /// <summary>
        /// Shared registry of mother boards; daughter boards are reached only through each mother's
        /// DaughtersList.
        /// </summary>
        private static List<SimCardMother> mlMotherBoards;

        #endregion

        #region Events

        /// <summary>
        /// Each static event is raised by a private On* forwarder subscribed to the same-named
        /// event of every board made by CreateMotherBoard, so one handler here covers all boards.
        /// </summary>
        public static event EventHandler<MotherEventArgs> MotherConnected;
        public static event EventHandler<InputsEventArgs> AllInputsChanged;
        public static event EventHandler<InputsEventArgs> DigInputsChanged;
        public static event EventHandler<InputsEventArgs> AnalogInputsChanged;
        public static event EventHandler<InputsEventArgs> DaughterConfChanged;
        public static event EventHandler<OutputEventArgs> DigOutChanged;
        public static event EventHandler<ServoEventArgs> ServoValChanged;

        public static event EventHandler<DaughterEventArgs> DaughterConnected;
        public static event EventHandler<DaughterEventArgs> DaughterDisconnected;

        public static event EventHandler<FsLogEventArgs> LogMessage;

        #endregion

        #region Event moderator

        /// <summary>
        /// Because the list is static, constructing an instance resets the registry for every
        /// caller and drops boards created earlier; iQuantity plays no part in the setup.
        /// </summary>
        public SimCardsMger(int iQuantity = 10)
        {
            // crate list
            mlMotherBoards = new List<SimCardMother>();
            KeepReceiving = true;
            ClientPort = 1024;
        }

        /// <summary>
        /// The forwarders pass sender and arguments through unchanged, so subscribers see whatever
        /// sender the board supplied; with no subscriber the null-conditional call does nothing.
        /// </summary>
        private static void OnLogMessage(object sender, FsLogEventArgs e)
        {
            LogMessage?.Invoke(sender, e);
        }

        private static void OnMotherConnected(object sender, MotherEventArgs e)
        {
            MotherConnected?.Invoke(sender, e);
        }

        private static void OnDaughterConnected(object sender, DaughterEventArgs e)
        {
            DaughterConnected?.Invoke(sender, e);
        }

        private static void OnDaughterConfChanged(object sender, InputsEventArgs e)
        {
            DaughterConfChanged?.Invoke(sender, e);
        }

        private static void OnDaughterDisconnected(object sender, DaughterEventArgs e)
        {
            DaughterDisconnected?.Invoke(sender, e);
        }

        private static void OnAllInputsChanged(object sender, InputsEventArgs e)
        {
            AllInputsChanged?.Invoke(sender, e);
        }

        private static void OnDigInputsChanged(object sender, InputsEventArgs e)
        {
            DigInputsChanged?.Invoke(sender, e);
        }

        private static void OnAnalogInputsChanged(object sender, InputsEventArgs e)
        {
            AnalogInputsChanged?.Invoke(sender, e);
        }

        private static void OnDigOutChanged(object sender, OutputEventArgs e)
        {
            DigOutChanged?.Invoke(sender, e);
        }

        private static void OnServoChanged(object sender, ServoEventArgs e)
        {
            ServoValChanged?.Invoke(sender, e);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the live list, not a copy, so callers that add or remove items change the
        /// registry itself.
        /// </summary>
        public static List<SimCardMother> MotherBoardsList
        {
            get { return mlMotherBoards; }
        }

        /// <summary>
        /// Den of the board used by the *_ActiveBoards and *_ActiveMother methods whenever their
        /// sMotherBoardDen argument is null or empty.
        /// </summary>
        public static string ActiveMotherBoard { get; set; }

        /// <summary>
        /// Resolves ActiveMotherBoard through Find(string) on every read, so it yields null when
        /// the Den is unset, empty or matches no mother.
        /// </summary>
        public static SimCardMother GetActiveMotherBoard
        {
            get { return (SimCardMother)Find(ActiveMotherBoard); }
        }

        /// <summary>
        /// The constructor sets this to 1024.
        /// </summary>
        public static int ClientPort { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the first mother whose HostPort matches, or null when none does or when the list
        /// has not been created.
        /// </summary>
        public static SimCardMother FindMother(int iHostPort)
        {
            if (mlMotherBoards != null)
                return mlMotherBoards.Find(item => item.HostPort == iHostPort);
            else
                return null;
        }

        /// <summary>
        /// Compares sIP with each mother's GetIP() result by exact string equality, so text for the
        /// same address written differently does not match.
        /// </summary>
        public static SimCardMother FindMother(string sIP)
        {
            if (mlMotherBoards != null)
            {
                foreach(SimCardMother oScard in mlMotherBoards)
                {
                    if (sIP == oScard.GetIP())
                        return oScard;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches mothers only, returning the first whose ID matches; daughter boards are never
        /// returned here.
        /// </summary>
        public static SimCard Find(SimCardBoardID iID)
        {
            if (mlMotherBoards != null)
                return mlMotherBoards.Find(item => item.ID == iID);
            else
                return null;
        }

        // Den sring can have the ID at the end e.g. S01-01 for Daughter Board
        public static SimCard Find(string sDen)
        {
            SimCardMother oSCmot = null;

            if (!String.IsNullOrEmpty(sDen))
            {
                // Only the text before the first '-' names the mother, while the daughter must
                // match the whole Den: for "S01-01" the mother with Den "S01" is found, then its
                // daughter with Den "S01-01"; text without '-' is matched against mother Dens
                // alone.
                if (sDen.IndexOf("-") > -1)
                {
                    string sMotherDen = sDen.Substring(0, sDen.IndexOf("-"));
                    if (mlMotherBoards != null)
                    {
                        oSCmot = mlMotherBoards.Find(item => item.Den == sMotherDen);
                        if (oSCmot != null)
                            return oSCmot.DaughtersList.Find(item => item.Den == sDen);
                        else
                            return null;
                    }
                    else
                        return null;

                }
                else
                {
                    if (mlMotherBoards != null)
                        return mlMotherBoards.Find(item => item.Den == sDen);
                    else
                        return null;

                }
            }
                
            else
                return null;

        }

        /// <summary>
        /// Returns the first mother whose Owner equals sOwner, and null for a null or empty owner.
        /// </summary>
        public static SimCardMother FindByOwner(string sOwner)
        {
            if (!String.IsNullOrEmpty(sOwner))
            {
                if (mlMotherBoards != null)
                    return mlMotherBoards.Find(item => item.Owner == sOwner);
                else
                    return null;

            }

            else
                return null;
        }

        /// <summary>
        /// For MotherBoard both the ID and the Den must match; for the listed daughter IDs only the
        /// Den is used, so a daughter of a different kind with that Den is still returned.
        /// </summary>
        public static SimCard Find(SimCardBoardID iBoardID, string sDen)
        {
            SimCardMother oSCmot = null;

            if (mlMotherBoards != null)
            {
                switch (iBoardID)
                {
                    case SimCardBoardID.MotherBoard:
                        return mlMotherBoards.Find(item => (item.ID == iBoardID && item.Den == sDen));

                    case SimCardBoardID.Displays96:
                    case SimCardBoardID.Displays32_1:
                    case SimCardBoardID.Displays32_2:
                    case SimCardBoardID.Displays128:
                    case SimCardBoardID.Servos14:
                    case SimCardBoardID.Out64_1:
                    case SimCardBoardID.Out64_2:

                        // sDen must hold a '-' here: IndexOf returns -1 without one, and
                        // Substring(0, -1) throws ArgumentOutOfRangeException; a null sDen throws
                        // as well.
                        string sMotherDen = sDen.Substring(0, sDen.IndexOf("-"));
                        oSCmot = mlMotherBoards.Find(item => item.Den == sMotherDen);
                        if (oSCmot != null)
                            return oSCmot.DaughtersList.Find(item => item.Den == sDen);
                        else
                            return null;
                }
            }
            else
                return null;
            
            // Reached for any board ID not listed in the switch.
            return null;
        }


        /// <summary>
        /// Filters the mother list only, so it returns mothers whose own ID matches, never
        /// daughters; null only when the list does not exist.
        /// </summary>
        public static List<SimCardMother> FindAll(SimCardBoardID iBoardID)
        {
            if (mlMotherBoards != null)
                return mlMotherBoards.FindAll(item => item.ID == iBoardID);
            else
                return null;
        }

        // Factory method to create the mother board
        public static SimCardMother CreateMotherBoard(int iHostPort, string sOwner)
        {
            SimCardMother oMother = null;

            try
            {
                // Lets boards be created before any instance has been constructed.
                if (mlMotherBoards == null) mlMotherBoards = new List<SimCardMother>();

                // If the board's constructor throws, nothing has been added yet, so the registry
                // is left unchanged and the exception is logged and rethrown.
                oMother = new SimCardMother(iHostPort, sOwner);

                // set handler in master and bubble down
                mlMotherBoards.Add(oMother);

                // Handlers are attached after the board is in the list, so events the board raises
                // during its construction are not forwarded.
                oMother.MotherConnected += OnMotherConnected;
                oMother.DaughterConnected += OnDaughterConnected;
                oMother.DaughterDisconnected += OnDaughterDisconnected;
                oMother.AllInputsChanged += OnAllInputsChanged;
                oMother.DigInputsChanged += OnDigInputsChanged;
                oMother.AnalogInputsChanged += OnAnalogInputsChanged;
                oMother.DaughterConfChanged += OnDaughterConfChanged;
                oMother.DigOutChanged += OnDigOutChanged;
                oMother.ServoValChanged += OnServoChanged;

                oMother.LogMessage += OnLogMessage;

            }
            catch (SocketException e)
            {
                OnLogMessage(null, new FsLogEventArgs($"Exception SimCardsMger: CreateMotherBoard: {e.Message} / {e.TargetSite}", true));
                throw e;
            }
            catch (Exception e)
            {
                OnLogMessage(null, new FsLogEventArgs($"Exception SimCardsMger: CreateMotherBoard: {e.Message} / {e.TargetSite}", true));
                throw e;
            }
            return oMother;
        }

        /// <summary>
        /// Unsubscribes every handler that CreateMotherBoard attached, then closes the board and
        /// removes it from mlMotherBoards. It always returns false.
        /// </summary>
        public static bool DeleteMotherBoard(SimCardMother oSC)
        {
            bool bRet = false;
            try
            {
                oSC.MotherConnected -= OnMotherConnected;
                oSC.DaughterConnected -= OnDaughterConnected;
                oSC.DaughterDisconnected -= OnDaughterDisconnected;
                oSC.AllInputsChanged -= OnAllInputsChanged;
                oSC.DigInputsChanged -= OnDigInputsChanged;
                oSC.AnalogInputsChanged -= OnAnalogInputsChanged;
                oSC.DaughterConfChanged -= OnDaughterConfChanged;
                oSC.DigOutChanged -= OnDigOutChanged;
                oSC.ServoValChanged -= OnServoChanged;

                oSC.LogMessage -= OnLogMessage;

                // Handlers are removed before Close, so anything the board raises while closing no
                // longer reaches the static events; if Close throws, the board stays in the list.
                oSC.Close();
                mlMotherBoards.Remove(oSC);
                oSC = null;
            }
            catch (SocketException e)
            {
                OnLogMessage(null, new FsLogEventArgs($"Exception SimCardsMger: DeleteMotherBoard: {e.Message} / {e.TargetSite}", true));
                throw e;
            }
            catch (Exception e)
            {
                OnLogMessage(null, new FsLogEventArgs($"Exception SimCardsMger: DeleteMotherBoard: {e.Message} / {e.TargetSite}", true));
                throw e;
            }
            return bRet;
        }

        /// <summary>
        /// The foreach needs a created list and throws on null. A board whose UdpClient is already
        /// set is skipped, so calling this again starts no second receiver for it.
        /// </summary>
        public static void AsyncRecInputs_AllSC(bool bKeep = true, bool bConsole = false)
        {
            // receive from all mother boards
            foreach (SimCardMother oMB in mlMotherBoards)
            {
                // only start if no other task is running
                if (oMB.UdpClient == null)
                    oMB.AsyncReceiveInputs(bConsole);
            }
            
            // KeepReceiving is updated only after the short pause that follows starting the
            // receivers.
            System.Threading.Thread.Sleep(5);
            KeepReceiving = bKeep;
        }

        /// <summary>
        /// Runs each board's ReceiveInputs in list order on the calling thread, so one slow board
        /// delays the rest.
        /// </summary>
        public static void ReceiveInputs_AllSC(bool bManageInputs = true, bool bConsole = false)
        {
            // receive from all mother boards
            foreach (SimCardMother oMB in mlMotherBoards)
            {
                oMB.ReceiveInputs(bManageInputs, bConsole);
            }
        }


        // *** Set in one group ****************************************

        public static void SetAllBrightness_ActiveBoards(byte iBrightness, string sMotherBoardDen = "")
        {
            // get board by its den  
            if (string.IsNullOrEmpty(sMotherBoardDen))
                sMotherBoardDen = ActiveMotherBoard;

            // The result of Find is cast to SimCardMother, so the Den must name a mother; null is
            // handled below, which leaves the call doing nothing.
            SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

            if (oSC != null)
            {
                oSC.DisplaysBrightness = iBrightness;

                // Only Displays32_1 and Displays32_2 daughters get the brightness; the foreach
                // below casts each of them to DisplaysDaughter.
                List<SimCardDaughter> oDispsList = oSC.DaughtersList.FindAll(item =>
                            (item.ID == SimCardBoardID.Displays32_1 ||
                             item.ID == SimCardBoardID.Displays32_2)
                            );

                // find all daughter boards
                foreach (DisplaysDaughter oDispsSC in oDispsList)
                {
                    // Only the property is set; no text is sent, so the new brightness takes
                    // effect with whatever the board does on its next display send.
                    oDispsSC.DisplaysBrightness = iBrightness;
                }
            }
        }

        // Send all bits of mother or daughter
        public static int SendAllDigOuts_ActiveBoards(bool bVal, string sMotherBoardDen = "")
        {
            // Returns the mother's result; daughter results are ignored, and 0 comes back when the
            // Den matches no board.
            int iRet = 0;

            if (string.IsNullOrEmpty(sMotherBoardDen))
                sMotherBoardDen = ActiveMotherBoard;

            // get board by its den  
            SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

            if (oSC != null)
            {
                // The mother is switched before its Out64_1 and Out64_2 daughters, which are cast
                // to DigOutputsDaughter by the loop.
                iRet = oSC.SendAllDigOuts(bVal);

                List<SimCardDaughter> oOutsList = oSC.DaughtersList.FindAll(item =>
                            (item.ID == SimCardBoardID.Out64_1 ||
                             item.ID == SimCardBoardID.Out64_2)
                            );

                foreach (DigOutputsDaughter oOutSC in oOutsList)
                {
                    oOutSC.SendAllDigOuts(bVal);
                }
            }
            return iRet;
        }

        // Send to all mother boards
        public static int SendAllDigOuts_AllBoards(bool bVal)
        {
            // iRet is overwritten for each mother, so the result is the last mother's count, or 0
            // when the list is empty.
            int iRet = 0;

            foreach (SimCardMother oSC in MotherBoardsList)
            {
                if (oSC != null)
                {
                    iRet = oSC.SendAllDigOuts(bVal);

                    List<SimCardDaughter> oOutsList = oSC.DaughtersList.FindAll(item =>
                                (item.ID == SimCardBoardID.Out64_1 ||
                                 item.ID == SimCardBoardID.Out64_2)
                                );

                    foreach (DigOutputsDaughter oOutSC in oOutsList)
                    {
                        oOutSC.SendAllDigOuts(bVal);
                    }
                }
            }

            return iRet;
        }

        // Send all bits on on out
        public static int SendOnDigOut_ActiveBoards(int iOutNr, bool bPrevOff = true, string sMotherBoardDen = "")
        {
            // The returned value is the last assignment: with bPrevOff and iOutNr above 1, and at
            // least one output daughter, it is the last daughter's switch-off result, since the
            // daughters' switch-on results are not stored; otherwise it is the mother's switch-on
            // result.
            int iSentBytes = 0;

            // The work runs on a background task, which is waited for before iSentBytes is returned.
            var task = System.Threading.Tasks.Task.Run(async () =>
            {

                if (string.IsNullOrEmpty(sMotherBoardDen))
                    sMotherBoardDen = ActiveMotherBoard;

                // get board by its den    
                SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

                if (oSC != null)
                {
                    // Turns off the previous output before turning on this one, giving a moving
                    // single light: for iOutNr 5 output 4 is sent false, then 5 true; for iOutNr 1
                    // nothing is turned off.
                    if (bPrevOff && iOutNr > 1)
                        iSentBytes = oSC.SendDigOut(iOutNr - 1, false);

                    iSentBytes = oSC.SendDigOut(iOutNr, true);

                    List<SimCardDaughter> oOutsList = oSC.DaughtersList.FindAll(item =>
                                (item.ID == SimCardBoardID.Out64_1 ||
                                 item.ID == SimCardBoardID.Out64_2)
                    );

                    foreach (DigOutputsDaughter oOutSC in oOutsList)
                    {
                        if (bPrevOff && iOutNr > 1)
                            iSentBytes = oOutSC.SendDigOut(iOutNr - 1, false);
                        oOutSC.SendDigOut(iOutNr, true);
                    }
                }
            });
            // Blocks the caller until the background work ends, so the method stays synchronous;
            // an exception inside the task comes out of Wait as an AggregateException.
            task.Wait();
            return (iSentBytes);
        }

        // Send on digout to one mother board
        public static int SendOnDigOut_ActiveMother(int iOutNr, bool bPrevOff = true, string sMotherBoardDen = "")
        {
            // Same as SendOnDigOut_ActiveBoards without the daughters, so the result is always the
            // mother's switch-on count, or 0 when no board matches.
            int iSentBytes = 0;

            var task = System.Threading.Tasks.Task.Run(async () =>
            {

                if (string.IsNullOrEmpty(sMotherBoardDen))
                    sMotherBoardDen = ActiveMotherBoard;

                // get board by its den    
                SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

                if (oSC != null)
                {
                    // clear prev digout
                    if (bPrevOff && iOutNr > 1)
                        iSentBytes = oSC.SendDigOut(iOutNr - 1, false);

                    iSentBytes = oSC.SendDigOut(iOutNr, true);

                }
            });

            task.Wait();
            return(iSentBytes);
        }

        // Send on digout in all mother boards & their daughter boards
        public static int SendOnDigOut_AllBoards(int iOutNr, bool bPrevOff = true)
        {
            // Runs on the calling thread with no background task; iSentBytes follows the same
            // last-assignment rule as the active-board version, applied across every mother in
            // list order.
            int iSentBytes = 0;

            foreach (SimCardMother oSC in MotherBoardsList)
            {
                if (oSC != null)
                {
                    if (bPrevOff && iOutNr > 1)
                        iSentBytes = oSC.SendDigOut(iOutNr - 1, false);

                    iSentBytes = oSC.SendDigOut(iOutNr, true);

                    List<SimCardDaughter> oOutsList = oSC.DaughtersList.FindAll(item =>
                                (item.ID == SimCardBoardID.Out64_1 ||
                                 item.ID == SimCardBoardID.Out64_2)
                    );

                    foreach (DigOutputsDaughter oOutSC in oOutsList)
                    {
                        if (bPrevOff && iOutNr > 1)
                            iSentBytes = oOutSC.SendDigOut(iOutNr - 1, false);
                        oOutSC.SendDigOut(iOutNr, true);
                    }
                }
            }

            return iSentBytes;
        }

        // Send string in display group in one mother board & its daughter boards
        public static int SendAllDisp_ActiveBoards(string sVal, bool bKeepPrevValInGroup = true, string sMotherBoardDen = "")
        {
            // Returns only the mother's result, and 0 without sending anything when the board is
            // not found or sVal is null or empty.
            int iRet = 0;

            if (string.IsNullOrEmpty(sMotherBoardDen))
                sMotherBoardDen = ActiveMotherBoard;

            // get board by its den  
            SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

            // The mother is passed false as the third argument, while the daughters below get that
            // parameter's default.
            if (oSC != null && !String.IsNullOrEmpty(sVal))
            {
                // send it to mother
                iRet = oSC.SendAllDisp(sVal, bKeepPrevValInGroup,false);

                List<SimCardDaughter> oDispsList = oSC.DaughtersList.FindAll(item =>
                            (item.ID == SimCardBoardID.Displays32_1 ||
                             item.ID == SimCardBoardID.Displays32_2)
                            );

                // find all daughter boards
                foreach (DisplaysDaughter oDispsSC in oDispsList)
                {
                    oDispsSC.SendAllDisp(sVal, bKeepPrevValInGroup);
                }
            }
            return iRet;
        }

        // Send value in display group in one mother board & its daughter boards
        public static int SendAllDisp_ActiveBoards(byte iVal, bool bKeepPrevValInGroup = true, string sMotherBoardDen = "")
        {
            // Unlike the string overload there is no value check, and the daughters receive an
            // explicit false third argument like the mother.
            int iRet = 0;

            if (string.IsNullOrEmpty(sMotherBoardDen))
                sMotherBoardDen = ActiveMotherBoard;

            // get board by its den  
            SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

            if (oSC != null)
            {
                // send it to mother
                iRet = oSC.SendAllDisp(iVal, bKeepPrevValInGroup, false);

                List<SimCardDaughter> oDispsList = oSC.DaughtersList.FindAll(item =>
                            (item.ID == SimCardBoardID.Displays32_1 ||
                             item.ID == SimCardBoardID.Displays32_2)
                            );

                // find all daughter boards
                foreach (DisplaysDaughter oDispsSC in oDispsList)
                {
                    oDispsSC.SendAllDisp(iVal, bKeepPrevValInGroup, false);
                }
            }
            return iRet;
        }

        // Send string to all displays in all mother & its daughter boards
        public static int SendAllDisp_AllBoards(string sVal, bool bKeepPrevValInGroup = true)
        {
            // Returns the last mother's result, or 0 when there are no boards.
            int iRet = 0;

            foreach (SimCardMother oSC in MotherBoardsList)
            {
                // Checked per mother; an empty sVal skips every board, so the result is 0.
                if (!String.IsNullOrEmpty(sVal))
                {
                    // send it to mother
                    iRet = oSC.SendAllDisp(sVal, bKeepPrevValInGroup, false);

                    // Send to all daughter boards with val format
                    List<SimCardDaughter> oDispsList = oSC.DaughtersList.FindAll(item =>
                                (item.ID == SimCardBoardID.Displays32_1 ||
                                 item.ID == SimCardBoardID.Displays32_2)
                                );

                    // find all daughter boards
                    foreach (DisplaysDaughter oDispsSC in oDispsList)
                    {
                        oDispsSC.SendAllDisp(sVal, bKeepPrevValInGroup);
                    }
                }
            }

            return iRet;
        }

        // Send value to all displays in all mother & its daughter boards
        public static int SendAllDisp_AllBoards(byte iVal, bool bKeepPrevValInGroup = true)
        {
            // Sends the byte value to every mother and to its Displays32 daughters; there is no
            // null check on list items.
            int iRet = 0;

            foreach (SimCardMother oSC in MotherBoardsList)
            {
                // send it to mother
                iRet = oSC.SendAllDisp(iVal, bKeepPrevValInGroup, false);

                // Send to all daughter boards with val format
                List<SimCardDaughter> oDispsList = oSC.DaughtersList.FindAll(item =>
                            (item.ID == SimCardBoardID.Displays32_1 ||
                             item.ID == SimCardBoardID.Displays32_2)
                            );

                // find all daughter boards
                foreach (DisplaysDaughter oDispsSC in oDispsList)
                {
                    oDispsSC.SendAllDisp(iVal, bKeepPrevValInGroup, false);
                }

            }

            return iRet;
        }

        // Send string on one display in one mother board & its daughter boards
        public static int SendOnDisp_ActiveBoards(byte iDispNr, string sVal, bool bKeepPrevValInGroup = true, string sMotherBoardDen = "")
        {
            // sVal is passed through unchecked, so null or empty handling is left to SendDisplay
            // on each board.
            int iRet = 0;

            if (string.IsNullOrEmpty(sMotherBoardDen))
                sMotherBoardDen = ActiveMotherBoard;

            // get board by its den  
            SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

            if (oSC != null)
            {
                // send it to mother
                iRet = oSC.SendDisplay(iDispNr, sVal, bKeepPrevValInGroup, false);

                List<SimCardDaughter> oDispsList = oSC.DaughtersList.FindAll(item =>
                            (item.ID == SimCardBoardID.Displays32_1 ||
                             item.ID == SimCardBoardID.Displays32_2)
                            );

                // find all daughter boards
                foreach (DisplaysDaughter oDispsSC in oDispsList)
                {
                    oDispsSC.SendDisplay(iDispNr, sVal, bKeepPrevValInGroup, false);
                }
            }
            return iRet;
        }

        // Send string on one display in one mother board
        public static int SendOnDisp_ActiveMother(byte iDispNr, string sVal, bool bKeepPrevValInGroup = true, string sMotherBoardDen = "")
        {
            // Same as SendOnDisp_ActiveBoards for the mother only, run on a background task that
            // is waited for.
            int iSentBytes = 0;

            var task = System.Threading.Tasks.Task.Run(async () =>
            {

                if (string.IsNullOrEmpty(sMotherBoardDen))
                    sMotherBoardDen = ActiveMotherBoard;

                // get board by its den    
                SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

                if (oSC != null)
                {
                    // send it to mother
                    iSentBytes = oSC.SendDisplay(iDispNr, sVal, bKeepPrevValInGroup, false);
                }
            });

            task.Wait();
            return (iSentBytes);
            
        }

        // Send string on one display in all mother & its daughter boards
        public static int SendDisp_AllBoards(byte iDispNr, string sVal, bool bKeepPrevValInGroup = true)
        {
            // Same display number and text for every mother and its display daughters; the result
            // is the last mother's count.
            int iRet = 0;

            foreach (SimCardMother oSC in MotherBoardsList)
            {
                // send it to mother
                iRet= oSC.SendDisplay(iDispNr, sVal, bKeepPrevValInGroup, false);

                // Send to all daughter boards with val format
                List<SimCardDaughter> oDispsList = oSC.DaughtersList.FindAll(item =>
                            (item.ID == SimCardBoardID.Displays32_1 ||
                             item.ID == SimCardBoardID.Displays32_2)
                            );

                // find all daughter boards
                foreach (DisplaysDaughter oDispsSC in oDispsList)
                {
                    oDispsSC.SendDisplay(iDispNr, sVal, bKeepPrevValInGroup, false);
                }
            }

            return iRet;
        }


        /// <summary>
        /// Brightness is set on each board just before its text is sent, so the new level goes out
        /// with that send.
        /// </summary>
        public static int SendBrightness_AllBoards(string sVal, byte iBrightness, bool bKeepPrevValInGroup = true)
        {
            int iRet = 0;

            foreach (SimCardMother oSC in MotherBoardsList)
            {
                oSC.DisplaysBrightness = iBrightness;

                // send it to mother
                iRet = oSC.SendAllDisp(sVal, bKeepPrevValInGroup, false);

                // Send to all daughter boards with val format
                List<SimCardDaughter> oDispsList = oSC.DaughtersList.FindAll(item =>
                            (item.ID == SimCardBoardID.Displays32_1 ||
                             item.ID == SimCardBoardID.Displays32_2)
                            );

                // find all daughter boards
                foreach (DisplaysDaughter oDispsSC in oDispsList)
                {
                    oDispsSC.DisplaysBrightness = iBrightness;
                    // Daughter results also overwrite iRet, so the returned value is the last
                    // display daughter's result, or the mother's result when a mother has no
                    // display daughter.
                    iRet = oDispsSC.SendAllDisp(sVal, bKeepPrevValInGroup);
                }
            }
            return iRet;
            
        }

        // Send servo on in one mother board & its daughter boards
        public static int SendServo_ActiveBoard(ServoNo iServo, byte iVal, string sMotherBoardDen = "")
        {
            // Commands go only to Servos14 daughters of the resolved mother, never to the mother
            // itself; the result is the last daughter's, or 0 when there is none.
            int iRet = 0;
             
            var task = System.Threading.Tasks.Task.Run(async () =>
            {

                if (string.IsNullOrEmpty(sMotherBoardDen))
                    sMotherBoardDen = ActiveMotherBoard;

                // get board by its den    
                SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

                if (oSC != null)
                {
                    List<SimCardDaughter> oServosList = oSC.DaughtersList.FindAll(item => item.ID == SimCardBoardID.Servos14);

                    foreach (ServosDaughter oServosSC in oServosList)
                    {
                        // Servos are activated before every send, each time the method is called.
                        oServosSC.ActivateAllServos(true);
                        iRet = oServosSC.SendServo(iServo, iVal, 0);
                    }

                }
            });

            task.Wait();
            return (iRet);
            
        }


        // Send servo on in o all boards
        public static int SendServo_AllBoards(ServoNo iServo, byte iVal)
        {
            // Applies the same servo command to every Servos14 daughter of every mother, returning
            // the last daughter's result.
            int iRet = 0;


            foreach (SimCardMother oSC in MotherBoardsList)
            {
                if (oSC != null)
                {
                    List<SimCardDaughter> oServosList = oSC.DaughtersList.FindAll(item => item.ID == SimCardBoardID.Servos14);

                    foreach (ServosDaughter oServosSC in oServosList)
                    {
                        oServosSC.ActivateAllServos(true);
                        iRet = oServosSC.SendServo(iServo, iVal, 0);
                    }
                }
            }

            return (iRet);

        }

        // Pot = 0 - 7
        private int GetPotVal(Byte iPot, string sMotherBoardDen = "")
        {
            // Returns 0 both when the board is not found and when the pot reads 0, so the two
            // cases cannot be told apart by the value.
            int iVal = 0;

            if (string.IsNullOrEmpty(sMotherBoardDen))
                sMotherBoardDen = ActiveMotherBoard;

            // get board by its den 
            SimCardMother oSC = (SimCardMother)Find(sMotherBoardDen);

            if (oSC != null)
                iVal = oSC.GetPotVal(iPot);

            return (iVal);
        }

        // ****************** Generals ************


        // bReverse = true -> use Byte[ ] iVal to send from right to left
        public static Byte[] ConvertAsciiToDisplays(string sVal, bool bReverse = false)
        {
            int pos = 0;

            // Upper-casing first means lower- and upper-case letters map to the same segment
            // pattern; a null sVal throws here.
            sVal = sVal.ToUpper();

            // Encoding.ASCII turns characters outside ASCII into '?', so each input character
            // yields exactly one byte and one output slot.
            Byte[] btArray = System.Text.Encoding.ASCII.GetBytes(sVal);
            Byte[] iRetVal = new Byte[btArray.Length];

            // With bReverse the first character lands in the last slot: "AB" gives iRetVal[1] from
            // 'A' and iRetVal[0] from 'B'.
            if (bReverse)
                pos = btArray.Length - 1;
            else
                pos = 0;

            for (int ii = 0; ii < btArray.Length; ii++)
            {
                // Bytes past the end of the lookup table fall back to the unknown-char value, so
                // the lookup cannot overrun.
                if (ConsS.ConvertAsciiToDisp.Length > btArray[ii])
                    iRetVal[pos] = ConsS.ConvertAsciiToDisp[btArray[ii]];
                else
                    iRetVal[pos] = 90; // Unknown char

                if (bReverse)
                    pos--;
                else
                    pos++;
            }
            return iRetVal;
        }

        /// <summary>
        /// Unlike ConvertAsciiToDisplays there is no bounds check, so a negative iVal or one past
        /// the table's end throws IndexOutOfRangeException.
        /// </summary>
        public static Byte ConvertAsciiToSegment(int iVal)
        {
            return(ConsS.ConvertAsciiToDisp[iVal]);
        }

        public static bool Ping(string sIP)
        {
            // An address already owned by a registered mother returns false without any ping, so
            // true means a host answered and is not yet in the registry.
            if(FindMother(sIP) == null)
            {
                // can throw an exception
                Ping pingSender = new Ping();

                // Create a buffer of data to be transmitted.
                string data = "ping";
                byte[] buffer = Encoding.ASCII.GetBytes(data);

                // Wait 120 ms for a reply.
                int timeout = 120;

                // Explicitly set the Don't Fragment flag in the IP header to false.
                // Attempts to send a ping without this flag may fail unless the default
                // value on the system is different.
                PingOptions options = new PingOptions();
                // Ping.Send can throw PingException, for example on an unresolvable name; that
                // exception is not caught here.
                options.DontFragment = false;

                // Send the ping and store the reply.                                

                PingReply reply = pingSender.Send(sIP, timeout, buffer, options);
                // The reply is already held, so the sender can be disposed before the status
                // check.
                pingSender.Dispose();

                // Any status other than Success, including a timeout after 120 ms, gives false.
                if (reply.Status == IPStatus.Success)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Keeps only IPv4 addresses, in the order of host.AddressList; IPv6 entries are skipped.
        /// </summary>
        public static List<string> FindLocalIPAddresses(IPHostEntry host)
        {
            List<string> ipListLocal = new List<string>();

            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                    ipListLocal.Add(ip.ToString());
            }
            return ipListLocal;
        }

        public static String GetHostName(string ipAddress)
        {
            try
            {
                // A reverse lookup; when it fails with SocketException the method returns null
                // rather than throwing.
                IPHostEntry entry = Dns.GetHostEntry(ipAddress);
                if (entry != null)
                {
                    return entry.HostName;
                }
            }
            catch (SocketException)
            {
                // unknown host or 
                // not every IP has a name     
            }

            return null;
        }

        /// <summary>
        /// Returns an empty string for text that is not an IP address and "OWN Machine" when the
        /// arp output has too few '-' parts.
        /// </summary>
        public static string GetMacAddress(string ipAddress)
        {
            // MAC address.
            string macAddress = string.Empty;

            // only a valid IP address is passed to the command
            if (!IPAddress.TryParse(ipAddress, out IPAddress oIPAddress))
                return macAddress;

            // Starting the process throws when no arp command can be found, and that is not caught
            // here.
            System.Diagnostics.Process pProcess = new System.Diagnostics.Process();

            // Use the Arp command but Ip2Mac does this prog better and can send a wake up with it.
            pProcess.StartInfo.FileName = "arp";
            // Point to the destination IP
            pProcess.StartInfo.Arguments = "-a " + oIPAddress.ToString();
            pProcess.StartInfo.UseShellExecute = false;
            pProcess.StartInfo.RedirectStandardOutput = true;
            pProcess.StartInfo.CreateNoWindow = true;
            // Start it
            pProcess.Start();
            // Get the result
            string cmdOutput = pProcess.StandardOutput.ReadToEnd();
            // The whole output is read before WaitForExit, so the child cannot stall on a full
            // output pipe while this thread waits for it to exit.
            pProcess.WaitForExit();
            pProcess.Close();
            // See what we get back.
            string[] substrings = cmdOutput.Split('-');

            // With fewer than nine '-' separated parts there was no hyphenated MAC in the output,
            // and the method answers "OWN Machine" in place of an address.
            if (substrings.Length >= 9)
            {
                // Takes the MAC out of the arp output by splitting on '-': the last two characters
                // of part 3 are the first octet, parts 4 to 7 are the middle octets, and the first
                // two characters of part 8 are the last octet.
                macAddress = substrings[3].Substring(Math.Max(0, substrings[3].Length - 2)) + "-" + substrings[4] + "-" + substrings[5] + "-" + substrings[6] + "-" + substrings[7] + "-" + substrings[8].Substring(0, 2);
                return macAddress;
            }
            else
            {
                return ("OWN Machine");
            }
        }

        /// <summary>
        /// The returned address is the one the operating system picks for outgoing IPv4 traffic,
        /// not every local address.
        /// </summary>
        public static String GetLocalIP_ByUDP()
        {
            String address;
            using (System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.IP))
            {
                // Connecting a UDP socket sends no packet; it only makes the system choose a route
                // and bind a local endpoint, and it throws SocketException when there is no route.
                socket.Connect("8.8.8.8", 65530);
                System.Net.IPEndPoint endPoint = socket.LocalEndPoint as System.Net.IPEndPoint;
                address = endPoint.Address.ToString();
            }
            return address;
        }

        /// <summary>
        /// Leaves mlMotherBoards empty but not null, so boards can be created again afterwards.
        /// </summary>
        public static void Close()
        {
            if (mlMotherBoards != null)
            {
                foreach (SimCardMother oScard in mlMotherBoards.ToArray())
                {
                    // Each board leaves mlMotherBoards as it is deleted, so this loop walks a copy.
                    DeleteMotherBoard(oScard);
                }
            }
        }

        #endregion
    }
}
