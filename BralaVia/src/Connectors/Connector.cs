/*
 * Abstract connector that holds a list of CompPin entries and, separately, a bit array of IO pin
 * states. The MaleHeader and ScrewTerminalBlock constructors fill the list with pins numbered from
 * 1, while the bit array is sized by the IO pin count. Pin lookups search the list by PinNo, and
 * pin states are read and written by zero-based bit index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Collections;

namespace BralaVia.Connectors
{
    public abstract class Connector
    {
        public string Denomination;
        public string Description;
        public byte Type;

        public byte SubType;

        // Current state of the Connector: 
        //0: Pins - Connected to a panel component (the panel component is the slave)
        //1: Pins - Connected to other connector 
        //2: Pins - No pins connected to anything
        //3: Pins - Connected to a panel component (the connector component is the slave)
        public short State;
        protected List<CompPin> PinsList;
        protected BitArray moPinsState;
        protected Image moImage;
        public Connector(string sDen, string sDescrip, int iPinsQuant, int IOPinsQuant)
        {
            Denomination = sDen;
            Description = sDescrip;
            PinsList = new List<CompPin>();
            // The state array is sized by IOPinsQuant rather than iPinsQuant, so it can be shorter
            // than the pin list.
            moPinsState = new BitArray(IOPinsQuant);
        }

        public bool GetPinState(int iPin)
        {
            // BitArray indexes are zero-based; an index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException.
            return moPinsState.Get(iPin);
        }
        public void SetPinState(int iPin, bool bVal)
        {
            moPinsState.Set(iPin, bVal);
        }

        public void SetPinsState(BitArray oCuStateArray)
        {
            // Keeps the caller's array itself, so later changes made by either side are shared,
            // and its length replaces the IOPinsQuant size.
            moPinsState = oCuStateArray;
        }

        public void SetPinsState(byte[] iCuStateBytes)
        {
            moPinsState = null;
            // Each byte supplies eight states, lowest bit first. For example, the bytes 0x05, 0x00
            // give 16 states with bits 0 and 2 set.
            moPinsState = new BitArray(iCuStateBytes);
        }

        public CompPin FindPin(byte iPin)
        {
            if (PinsList != null)
                return PinsList.Find(item => item.PinNo == iPin);
            else
                return null;
        }

        public int FindPinIndex(byte iPin)
        {
            // FindIndex returns -1 when no pin has that number.
            if (PinsList != null)
                return PinsList.FindIndex(item => item.PinNo == iPin);
            else
                return 0;
        }

    }

    //----------------------------------------------
    // MALE HEADER
    //----------------------------------------------

    public class MaleHeader : Connector
    {
        public MaleHeader(string sDen, string sDescrip, byte iSubtypeId, int iPinsQuant, int IOPinsQuant) :
            base(sDen, sDescrip, iPinsQuant, IOPinsQuant)
        {

            // Every pin is an IO Pin, except IDC pins 9, 19, 29 and 39, which are 5V, and pins 10,
            // 20, 30 and 40, which are GND.
            SubType = iSubtypeId;
            // Pins are numbered 1 to iPinsQuant. For example, a 20-pin IDC header gets pins 1 to 8
            // and 11 to 18 as Pin, pins 9 and 19 as _5V, and pins 10 and 20 as GND.
            for (byte i = 1; i <= iPinsQuant; i++)
            {
                byte j = (byte)CompPinDen.Pin;
                switch(SubType)
                {
                    case (byte)ConnSubtype.IDC:
                        if (i == 9 || i == 19 || i == 29 || i == 39)
                            j = (byte)CompPinDen._5V;
                        if (i == 10 || i == 20 || i == 30 || i == 40)
                            j = (byte)CompPinDen.GND;
                        break;
                }
                PinsList.Add(new CompPin(i, j, ""));
            }
        }
    }

    //----------------------------------------------
    // SCREW TERMINAL BLOCK
    //----------------------------------------------

    public class ScrewTerminalBlock : Connector
    {
        public ScrewTerminalBlock(string sDen, string sDescrip, int iPinsQuant, int IOPinsQuant) :
            base(sDen, sDescrip, iPinsQuant, IOPinsQuant)
        {
            for (byte i = 1; i <= iPinsQuant; i++)
            {
                PinsList.Add(new CompPin(i, (byte)CompPinDen.Pin, ""));
            }
        }
    }
}
