/*
 * Decodes a two-pin rotary encoder into signed steps. Callers feed pin edges to
 * CalculateRotDirAndSpeed, which picks a decoder by subtype: a Gray decoder that uses the previous
 * pin and level, a half-pulse decoder that uses the latest level of both pins, or a pulse decoder
 * that counts four edges. Each decoder returns 0 for no step, 1 in either sign for a normal step,
 * or 2 in either sign when edges come quickly. Separately, SetPinState on a _2Bits1608 encoder
 * waits for both pins, grades speed from a stopwatch and raises EncoderChangesEvent. The decoders
 * share the instance's timestamps, cycle counter and direction flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace BralaVia
{
    public class RotaryEncoder : Component
    {
        /// <summary>
        /// Running value, changed in steps of 5 by the two value helpers and read or set through
        /// CuValue.
        /// </summary>
        private long miCuValue;
        /// <summary>
        /// Edge counter shared by the pulse decoders and reset by the timer callback.
        /// </summary>
        private int miCycles = 0;
        /// <summary>
        /// Last level seen by the Gray decoder, as 0 or 1. The value 2 means no edge has arrived
        /// yet, which makes the first Gray call return 0.
        /// </summary>
        private byte mbPrevValPin;
        private bool mbPrevValPinB;
        private EncRotation EncRot;
        /// <summary>
        /// Started at construction and restarted after each completed four-of-one step, so it
        /// measures the time between steps.
        /// </summary>
        private Stopwatch moWatch;
        /// <summary>
        /// Thresholds in milliseconds: a step quicker than miQuickTime (62) counts as 2, and one
        /// quicker than miSuperQuickTime (23) counts as 3. SetQuickTimes changes both.
        /// </summary>
        private long miQuickTime;
        private long miSuperQuickTime;
        /// <summary>
        /// Flags indexed by CompPinDen value, marking which of A and B has reported since the last
        /// step.
        /// </summary>
        private bool[] mbReceivedInputs;
        /// <summary>
        /// Pin id from the previous four-of-one SetPinState call; it starts at 0.
        /// </summary>
        private byte miLastChange;
        private System.Threading.Timer moTimer1;

        /// <summary>
        /// Latest level of each pin as 0 or 1, or -1 until that pin first reports. The half-pulse
        /// decoder decides nothing until both pins have a level.
        /// </summary>
        public int CuValPinA { get; set; }
        public int CuValPinB { get; set; }
        public CompPinDen PrevPin { get; set; }
        public DateTime LastReceivedTime { get; set; }  
        public DateTime ReceivedTimePinA { get; set; }
        public DateTime ReceivedTimePinB { get; set; }
        /// <summary>
        /// Direction flag written by both the half-pulse decoder and the four-of-one path.
        /// </summary>
        private bool EncClockWise { get; set; }
        private byte CuStep {  get; set; }

        public event EventHandler EncoderChangesEvent;

        public RotaryEncoder(msComponent strComp) : base(strComp)
        {
            Type = CompType.Encoder;
            Class = CompClass.DigInputs;
            PinsQuant = 3;
            PinsList = new List<CompPin>();
            byte iPosId = 1;
            PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.A, sFunc: "")); // Pin A
            PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.B, sFunc: "")); // Pin B
            PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.GND, sFunc: "")); // Pin C

            // Set the old to HIGH
            mbPrevValPinB = true;

            // Sized B + 1 so the pin codes A and B can index it directly.
            mbReceivedInputs = new bool[(byte)CompPinDen.B + 1];

            mbReceivedInputs[(byte)CompPinDen.A] = false;
            mbReceivedInputs[(byte)CompPinDen.B] = false;
            miCuValue = 0;
            EncClockWise = true;
            miQuickTime = 62;
            miSuperQuickTime = 23;
            ReceivedTimePinA = DateTime.Now;
            ReceivedTimePinB = DateTime.Now;
            LastReceivedTime = DateTime.Now;
            CuValPinA = -1;
            CuValPinB = -1;
            PrevPin = CompPinDen.NoData;
            miCycles = 0;
            mbPrevValPin = 2;
            EncRot = EncRotation.NA;
            moWatch = Stopwatch.StartNew();
        }
        /// <summary>
        /// Clears the cycle count and both pin timestamps, then re-arms moTimer1 for a single
        /// firing 2000 ms later; Timeout.Infinite disables any repeat period.
        /// </summary>
        private void timer_Elapsed(Object state)
        {
            miCycles = 0;
            ReceivedTimePinA = DateTime.Now;
            ReceivedTimePinB = DateTime.Now;
            moTimer1.Change(2000, Timeout.Infinite);
            Console.WriteLine(Den + ": Timer");
        }
        public int CalculateRotDirAndSpeed(CompPinDen iPin, bool bPinState)
        {
            int iOutputState = 0;

            // Subtypes not listed, such as NoData, leave the result at 0.
            switch (SubType)
            {
                case (byte)EncoderType._2BitsGray:
                    iOutputState = CalculateRotDirAndSpeed2BitGray(iPin, bPinState);
                    break;

                case (byte)EncoderType._2Bits1809:
                case (byte)EncoderType._2Bits3015:
                case (byte)EncoderType._2Bits1608:
                    iOutputState = CalculateRotDirAndSpeedHalfPulse(iPin, bPinState);
                    break;

                case (byte)EncoderType._2Bits1818:
                case (byte)EncoderType._2Bits1212:
                    iOutputState = CalculateRotDirAndSpeedPulse(iPin);
                    break;

            }

            return (iOutputState) ;
        }
        public int CalculateRotDirAndSpeed2BitGray(CompPinDen iPin, bool bPinState)
        {
            int iOutputState = 0;
            
            // Levels 0 and 1 both go to CheckDirGrayEnc. Level 2 means there was no earlier edge,
            // so there is nothing to compare against.
            switch (mbPrevValPin)
            {
                case 0:
                    iOutputState = CheckDirGrayEnc(iPin, bPinState);
                    break;

                case 1:
                    iOutputState = CheckDirGrayEnc(iPin, bPinState);
                    break;

                case 2:
                    iOutputState = 0;
                    break;
            }

            // Stored after the check so the next call compares against this edge.
            PrevPin = iPin;
            mbPrevValPin = Convert.ToByte(bPinState);

            // A 0 result also records CounterClockWise, which sets the sign of a repeated edge on
            // the same pin next time.
            if (iOutputState > 0)
                EncRot = EncRotation.ClockWise;
            else
                EncRot = EncRotation.CounterClockWise;

            return iOutputState;
        }

        /// <summary>
        /// Sign rule: after an A edge, a B edge whose level matches A's previous level is positive,
        /// and a B edge with a different level is negative. After a B edge, an A edge with a
        /// different level is positive. Example: A went high (stored as 1) and then B goes low; the
        /// levels differ, so the result is -1, or -2 if the last A-case update was under 100 ms
        /// ago. A second edge on the same pin gives one normal step opposite to the last recorded
        /// direction. A PrevPin other than A or B gives 0.
        /// </summary>
        private int CheckDirGrayEnc(CompPinDen iPin, bool bPinState)
        {
            int iOutputState = 0;
            TimeSpan tsCuPressDuration = TimeSpan.Zero;

            switch (PrevPin)
            {
                case CompPinDen.A:

                    if (iPin != PrevPin)
                    {
                        if ((mbPrevValPin == (int)EncStep.Normal && bPinState)  ||
                             (mbPrevValPin == (int)EncStep.NA && !bPinState)    )
                        {
                            tsCuPressDuration = DateTime.Now - ReceivedTimePinA;

                            if(tsCuPressDuration.TotalMilliseconds < 100) 
                            {
                                iOutputState = (int)EncStep.Speed1;
                            }
                            else
                            { 
                                iOutputState = (int)EncStep.Normal;
                            }

                        }

                        if ((mbPrevValPin == (int)EncStep.Normal && !bPinState) ||
                            (mbPrevValPin == (int)EncStep.NA && bPinState)      )
                        {
                            tsCuPressDuration = DateTime.Now - ReceivedTimePinA;

                            if (tsCuPressDuration.TotalMilliseconds < 100)
                            {
                                iOutputState = -((int)EncStep.Speed1);
                            }
                            else
                            {
                                iOutputState = -((int)EncStep.Normal);
                            }

                        }
                    }
                    else
                    {
                        if (EncRot == EncRotation.ClockWise)
                            iOutputState = -((int)EncStep.Normal);
                        else
                            iOutputState = (int)EncStep.Normal;
                    }

                    // The timestamp refreshed here belongs to the previous pin's case, not to the
                    // pin of this edge, so speed is timed between edges that follow an A edge.
                    ReceivedTimePinA = DateTime.Now;

                    break;

                case CompPinDen.B:


                    if (iPin != PrevPin)
                    {
                        if ((mbPrevValPin == (int)EncStep.Normal && !bPinState) ||
                            (mbPrevValPin == (int)EncStep.NA && bPinState)      )
                        {
                            tsCuPressDuration = DateTime.Now - ReceivedTimePinB;

                            if (tsCuPressDuration.TotalMilliseconds < 100)
                            {
                                iOutputState = (int)EncStep.Speed1;
                            }
                            else
                            {
                                iOutputState = (int)EncStep.Normal;
                            }

                        }

                        if ((mbPrevValPin == (int)EncStep.Normal && bPinState) ||
                            (mbPrevValPin == (int)EncStep.NA && !bPinState)     )
                        {
                            tsCuPressDuration = DateTime.Now - ReceivedTimePinB;

                            if (tsCuPressDuration.TotalMilliseconds < 100)
                            {
                                iOutputState = -((int)EncStep.Speed1);
                            }
                            else
                            {
                                iOutputState = -((int)EncStep.Normal);
                            }

                        }
                    }
                    else
                    {
                        if (EncRot == EncRotation.ClockWise)
                            iOutputState = -((int)EncStep.Normal);
                        else
                            iOutputState = (int)EncStep.Normal;
                    }

                    ReceivedTimePinB = DateTime.Now;
                    break;
            }

            return iOutputState;

        }

        /// <summary>
        /// Emits a step only on the edge that makes A and B equal, and the pin that produced the
        /// match sets the sign: a matching A edge gives -1 and a matching B edge gives +1. Edges
        /// that make the pins differ only set EncClockWise. Example: A is 1 and B rises to 1, so
        /// the result is +1, or +2 if less than 100 ms passed since the last step.
        /// </summary>
        public int CalculateRotDirAndSpeedHalfPulse(CompPinDen iPin, bool bPinState)
        {
            int iOutputState = 0;
            TimeSpan tsCuPressDuration = TimeSpan.Zero;
            int iDir = 0;
            bool bDirCalcDone = false;
            

            if (iPin == CompPinDen.A)
            {
                CuValPinA = Convert.ToInt32(bPinState);
                if (CuValPinB > -1)
                {
                    if (CuValPinA == 0)
                    {
                        if (CuValPinB == 1)
                            EncClockWise = true;
                        else
                        {
                            EncClockWise = false;
                            bDirCalcDone = true;
                        }
                            
                    }
                    else
                    {
                        if (CuValPinB == 0)
                            EncClockWise = true;
                        else
                        {
                            EncClockWise = false;
                            bDirCalcDone = true;
                        }
                    }
                }
            }
            else
            {
                CuValPinB = Convert.ToInt32(bPinState);
                if (CuValPinA > -1)
                {
                    if (CuValPinA == 0)
                    {
                        if (CuValPinB == 1)
                            EncClockWise = false;
                        else
                        {
                            EncClockWise = true;
                            bDirCalcDone = true;
                        }
                    }
                    else
                    {
                        if (CuValPinB == 0)
                            EncClockWise = false;
                        else
                        {
                            EncClockWise = true;
                            bDirCalcDone = true;
                        }
                    }
                }
            }

            if(bDirCalcDone)
            {

                if (EncClockWise)
                    iDir = 1;
                else
                    iDir = -1;

                // In this decoder, ReceivedTimePinB is refreshed only when a step is emitted, so
                // it times the gap between steps whichever pin produced them.
                tsCuPressDuration = DateTime.Now - ReceivedTimePinB;

                if (tsCuPressDuration.TotalMilliseconds < 100)
                {
                    iOutputState = iDir * 2;
                }
                else
                {
                    iOutputState = iDir;
                }
                
                ReceivedTimePinB = DateTime.Now;
                
            }

            return iOutputState;
        }

        /// <summary>
        /// Emits on every second edge, counting the edges of both pins together in miCycles. The
        /// pin of the second edge sets the sign, with A negative and B positive, and each pin keeps
        /// its own timestamp for the 100 ms speed test.
        /// </summary>
        public int CalculateRotDirAndSpeedHalfPulseOld(CompPinDen iPin)
        {
            int iOutputState = 0;
            TimeSpan tsCuPressDuration = TimeSpan.Zero;

            if(iPin == CompPinDen.A)
            {
                if (miCycles == 0) 
                {
                    miCycles = 1;
                    return iOutputState;
                } 
                else
                {
                    tsCuPressDuration = DateTime.Now - ReceivedTimePinA;

                    if(tsCuPressDuration.TotalMilliseconds < 100) 
                    {
                        iOutputState = -((int)EncStep.Speed1);
                    }
                    else
                    {
                        iOutputState = -((int)EncStep.Normal);
                    }

                    miCycles = 0;
                    ReceivedTimePinA = DateTime.Now;
                }

            }
            else
            {
                if (miCycles == 0) 
                {
                    miCycles = 1;
                    return iOutputState;
                } 
                else
                {
                    tsCuPressDuration = DateTime.Now - ReceivedTimePinB;

                    if(tsCuPressDuration.TotalMilliseconds < 100) 
                    {
                        iOutputState = ((int)EncStep.Speed1);
                    }
                    else
                    {
                        iOutputState = ((int)EncStep.Normal);
                    }
    
                    miCycles = 0;
                    ReceivedTimePinB = DateTime.Now;
                }

            }

            return iOutputState;
        }

        /// <summary>
        /// Emits on every fourth edge: the first three calls only raise miCycles from 0 to 3, and
        /// the fourth returns the step and resets the count. Example: four A edges give 0, 0, 0 and
        /// then -1, or -2 if the previous A step was under 200 ms earlier. Both pins share the
        /// count, so the pin of the fourth edge sets the sign.
        /// </summary>
        public int CalculateRotDirAndSpeedPulse(CompPinDen iPin)
        {
            int iOutputState = 0;
            TimeSpan tsCuPressDuration = TimeSpan.Zero;

            //counter clockwise
            if(iPin == CompPinDen.A)
            {
                if(miCycles == 3) 
                {
                    tsCuPressDuration = DateTime.Now - ReceivedTimePinA;

                    if(tsCuPressDuration.TotalMilliseconds < 200) 
                    {
                        iOutputState = -((int)EncStep.Speed1);
                    }
                    else
                    {
                        iOutputState = -((int)EncStep.Normal);
                    }
                    
                    miCycles = 0;
                    ReceivedTimePinA = DateTime.Now;

                } 
                else
                {
                    miCycles++;
                }

            }
            else
            {
                if(miCycles == 3) 
                {
                    tsCuPressDuration = DateTime.Now - ReceivedTimePinB;

                    if(tsCuPressDuration.TotalMilliseconds < 200) 
                    {
                        iOutputState = ((int)EncStep.Speed1);
                    }
                    else
                    {

                        iOutputState = ((int)EncStep.Normal);
                    }
    
                    miCycles = 0;
                    ReceivedTimePinB = DateTime.Now;

                } 
                else
                {
                    miCycles++;
                }

            }

            return iOutputState;
        }
        public long CuValue
        {
            get
            {
                return miCuValue;
            }

            set
            {
                miCuValue = value;
            }
        }

        public void SetQuickTimes(long iQuickTime, int iSuperQuickTime)
        {
            miQuickTime = iQuickTime;
            miSuperQuickTime = iSuperQuickTime;
        }

        /// <summary>
        /// The base stores the pin state first. Only _2Bits1608 then drives the four-of-one step;
        /// other subtypes do nothing further here.
        /// </summary>
        public override void SetPinState(byte iPinID, bool bVal)
        {
            base.SetPinState(iPinID, bVal);

            switch (SubType)
            {
                case (byte)EncoderType._2BitsGray:
                    break;

                case (byte)EncoderType._2Bits1809:
                    break;

                case (byte)EncoderType._2Bits1608:
                    GetNextVal4of1(iPinID);
                    break;
            }
        }

        /// <summary>
        /// Once pin A has reported, moves the value by 5 times iQuickStep, upward when
        /// mbPrevValPinB is false. Before that, it moves by a plain 5 in the opposite sense, upward
        /// when mbPrevValPinB is true. mbPrevValPinB starts true.
        /// </summary>
        private void GetNextVal2Bits(int iQuickStep)
        {
            if (CuValPinA > -1)
            {
                if (!mbPrevValPinB)
                    miCuValue += (5 * iQuickStep);
                else
                    miCuValue -= (5 * iQuickStep);
            }
            else
            {
                if (mbPrevValPinB)
                    miCuValue += 5;
                else
                    miCuValue -= 5;
            }


        }

        /// <summary>
        /// The id indexes mbReceivedInputs and is compared with the A and B codes, so only
        /// CompPinDen.A and CompPinDen.B can complete a step. An id above B throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void GetNextVal4of1(byte iPinId)
        {
            mbReceivedInputs[iPinId] = true;


            // Both pins must report since the last step; repeated reports from one pin just set
            // its flag again.
            if (mbReceivedInputs[(byte)CompPinDen.A] && mbReceivedInputs[(byte)CompPinDen.B])
            {
                CuStep = 1;
                mbReceivedInputs[(byte)CompPinDen.A] = false;
                mbReceivedInputs[(byte)CompPinDen.B] = false;

                // Step size comes from the time since the last step: under 23 ms gives 3, under 62
                // ms gives 2, and anything else gives 1, so 40 ms gives 2. The second test
                // overrides the first, which works because the super-quick threshold is the
                // smaller one.
                long iTimeDiff = moWatch.ElapsedMilliseconds;

                if (iTimeDiff < miQuickTime)
                    CuStep = 2;

                if (iTimeDiff < miSuperQuickTime)
                    CuStep = 3;

                moWatch.Reset();
                moWatch.Start();


                // Direction comes from pin order: A (7) then B (8) is clockwise, and B then A is
                // counter-clockwise. The same pin twice in a row keeps the earlier direction.
                if (miLastChange < iPinId)
                    EncClockWise = true;

                if (miLastChange > iPinId)
                    EncClockWise = false;

                // The event fires only when there is a subscriber; its arguments carry the step
                // size and direction.
                if (EncoderChangesEvent != null)
                {
                    CompEventArgs ceEventArgs = new CompEventArgs(5, CuStep, EncClockWise);
                    EncoderChangesEvent(this, ceEventArgs);
                }
            }

            // Updated on every call, not only on completed steps, so the direction test compares
            // with the pin that reported just before.
            miLastChange = iPinId;
        }

        /// <summary>
        /// Changes the value only after both pins have reported at least once, by 5 times
        /// iQuickStep, upward when mbPrevValPinB is false.
        /// </summary>
        private void GetNextVal2of1(int iQuickStep)
        {
            if (CuValPinA > -1 && CuValPinB > -1)
            {
                if (!mbPrevValPinB)
                    miCuValue += (5 * iQuickStep);
                else
                    miCuValue -= (5 * iQuickStep);

            }
                
                
        }

    }
}
