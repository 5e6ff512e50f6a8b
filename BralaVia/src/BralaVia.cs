/*
 * Shared data definitions for the panel-component model. msComponent carries a component's
 * descriptor into the component constructors, which read its SubypeId to pick a pin layout, and
 * msPanel describes a panel. The enums give byte codes for pin numbers, component types and
 * classes, pin denominations, connector and display kinds, and the subtypes of switches, rotaries
 * and encoders. Several of these codes are also used as numbers elsewhere, as array indexes, as
 * offsets that are added together or as step sizes, so their values matter beyond their names.
 * ConsC pairs logical on/off values with the inverted levels used for hardware.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Timers;
using System.Windows.Forms;

namespace BralaVia
{
    //**********************************************************
    // BASE COMPONENT
    //**********************************************************
    public struct msComponent
    {
        public string Den;
        public string Function;
        /// <summary>
        /// Numeric type code kept beside the Type text. They are separate fields, so setting one
        /// does not update the other.
        /// </summary>
        public CompType TypeId;
        public string Type;
        /// <summary>
        /// Subtype code whose meaning depends on the component type. The Rotary constructor matches
        /// it against RotaryType and ToggleSwitch matches it against SwitchType, so the same byte
        /// value picks different layouts for different types.
        /// </summary>
        public byte SubypeId;
        public string Subtype;
        public string Module;
        /// <summary>
        /// In a default msComponent these arrays are null, because it is a struct, so any code that
        /// reads them must allow for null.
        /// </summary>
        public string[] BoardsDen;
        public string[] ModConnsDen;
        public string[] BoardConnsDen;
        public byte[] ConnsID;
        public byte[] Pins;
        public byte GndPin;
    }
    /// <summary>
    /// Panel descriptor made only of strings and byte codes; as a value type it is copied on
    /// assignment.
    /// </summary>
    public struct msPanel
    {
        public string Den;
        public string Type;
        public byte TypeId;
        public byte SubypeId;
        public byte Loc;
        public string Ver;
        public string Ref;
    }

    //****************************************
    // Enumerators
    //****************************************

    //--------------------------------------------------------
    // Compnent Pin ID
    //--------------------------------------------------------
    public enum PinNo : byte
    {
        /// <summary>
        /// NoData (0) marks an unset pin. The named values run from 1 to 40 and each equals its own
        /// number, so a cast from byte keeps the pin number.
        /// </summary>
        NoData = 0,
        _01 = 1,
        _02 = 2,
        _03 = 3,
        _04 = 4,
        _05 = 5,
        _06 = 6,
        _07 = 7,
        _08 = 8,
        _09 = 9,
        _10 = 10,
        _11 = 11,
        _12 = 12,
        _13 = 13,
        _14 = 14,
        _15 = 15,
        _16 = 16,
        _17 = 17,
        _18 = 18,
        _19 = 19,
        _20 = 20,
        _21 = 21,
        _22 = 22,
        _23 = 23,
        _24 = 24,
        _25 = 25,
        _26 = 26,
        _27 = 27,
        _28 = 28,
        _29 = 29,
        _30 = 30,
        _31 = 31,
        _32 = 32,
        _33 = 33,
        _34 = 34,
        _35 = 35,
        _36 = 36,
        _37 = 37,
        _38 = 38,
        _39 = 39,
        _40 = 40
    }

    /// <summary>
    /// Broad role of a component. The constructors here set DigInputs for switches, rotaries and
    /// encoders, DigOutputs for LEDs, and Servo for servos.
    /// </summary>
    public enum CompClass : byte
    {
        No = 0,                                                             // Clase no registrada
        DigInputs = 1,                                                      // Clase de entradas digitales: Toggle switch, Pushbuttoms
        AnalogInps = 2,                                                      // Clase de entradas analogicas: servos
        DigOutputs = 3,                                                      // Clase de salidas digitales: Leds, Indicators
        Display = 4,                                                       // Display de 7-Segmentos: 4 salidas BCD y dos salidas de seleccion para multiplexar

        Servo = 5
    }

    //------------------------------------------------------
    // Component Type ID
    //------------------------------------------------------
    public enum CompType : byte
    {
        /// <summary>
        /// Stored as a byte in msComponent.TypeId, so NN (0) is also the type of a default
        /// msComponent.
        /// </summary>
        NN = 0,                                                             // Clase no registrada
        NA = 1,                                                              // Clase no disponible
        PCB = 2,                                                             // Clase de hardware/PCB: todos los PCB
        ToggleSwitch = 3,                                                      // Clase de entradas digitales: Toggle switch, Pushbuttoms
        PushButton = 4,                                                       // Clase de entradas digitales: Pushbuttons
        Led = 5,                                                             // Clase de salidas digitales: Leds, Indicators
        Annunciator = 6,                                                     // Anunciador checklist  de dos luces, Rojo y amarillo
        Resistor = 7,                                                      // Resistor
        Battery = 8,                                                       // BAteria
        Pack = 9,                                                        // Battery Pack
        Solenoid = 10,                                                 // Solenoid
        Rele = 11,                                                       // Rele
        Display7S = 12,                                                 // Display de 7-Segmentos: 4 salidas BCD y dos salidas de seleccion para multiplexar
        Rotary = 13,                                                  // Switch rotario variable de 1 polo a 2, 3, 5, 6, 7, 8 y 12 posiciones
        Encoder = 14,                                              // Encoder incremental o decremental
        Casing = 15,                                             // Cajas plasticas etc
        Comp = 16,                                              // Cualquier comp electunico no discreto
        Frame = 17,                                               // Marco de emsamble
        GartevoComp = 18,                                           // Cualquier componente con codigo propio
        Servo = 19,                                               // Servomotor
        MicroSwitch = 20,                                         // Microswitch
        Terminal = 21,                                            // Borne tipo pin 
        Connector = 22,                                           // Conectores de todo tipo
        Diode = 23,                                               // Diodos
        Capacitator = 24,                                         // Capacitor
        Pot = 25,                                                 // Potenciometros
        Chip = 26,                                                // Circutios integrados varios
        RawMat = 27,                                              // Materia prima
        NetComp = 28,                                             // Network component
        Hardware = 29,
        Cable = 30,
        PCComp = 31,
        InjPlastic = 32,
        Rack = 33,
        Tool = 34,
        Fusible = 35,
        Sticker = 36,
        CockpitComp = 37,
        Motor = 38,
        PowerSupply = 39,
        SimCard = 40,
        Board = 41,
        SwitchGear = 42,
        Varistor = 43,
        Knob = 44,
        Software = 45,
        ArsiCard = 46,
        Transistor = 47
    }

    public enum CompPinDen : byte
    {
        NoData = 0,
        GND = 1,
        _5V = 2,
        _12V = 3,
        /// <summary>
        /// Pin (4) is the plain IO denomination that connectors give to every pin they do not mark
        /// as supply.
        /// </summary>
        Pin = 4,
        ON = 5,
        OFF = 6,
        /// <summary>
        /// A (7) and B (8) also serve as array indexes in RotaryEncoder, which sizes its input
        /// flags as B + 1. Its four-of-one direction test compares pin ids by size, so A must stay
        /// below B.
        /// </summary>
        A = 7,
        B = 8,
        Anode = 9,
        Cathode = 10,
        PWD = 11,
        W = 12,
        SegA = 13,
        SegB = 14,
        SegC = 15,
        SegD = 16,
        SegE = 17,
        SegF = 18,
        SegG = 19,
        DP = 20,
        Disp0 = 21,
        Disp1 = 22,
        Disp2 = 23,
        Disp3 = 24,
        Disp4 = 25,
        Disp5 = 26,
        Disp6 = 27,
        /// <summary>
        /// Base (28) is used as an offset. Rotary builds the denomination of position n as Base +
        /// n, which lands on _1 (29) through _12 (40), so these values must stay consecutive and
        /// directly after Base.
        /// </summary>
        Base = 28,
        _1 = 29,
        _2 = 30,
        _3 = 31,
        _4 = 32,
        _5 = 33,
        _6 = 34,
        _7 = 35,
        _8 = 36,
        _9 = 37,
        _10 = 38,
        _11 = 39,
        _12 = 40,
    }

    /// <summary>
    /// Connector kind codes. These are separate from ConnSubtype, which is the code MaleHeader
    /// checks when it assigns supply pins.
    /// </summary>
    public enum ConnType : byte
    {
        NA = 0,
        IDC10 = 1,                                                        // 10-pin IDC inmersx  2rows 2.54mm
        IDC20 = 2,                                                        // 20-pin IDC inmersx  2rows 2.54mm
        IDC40 = 3,
        ScrewTer2 = 4,
        ScrewTer3 = 5,
        Molex2 = 6,
        XH_2P = 7,
        MalePinHeader2x1 = 8,
        MalePinHeader3x1 = 9
    }

    public enum ConnSubtype : byte
    {
        NA = 0,
        /// <summary>
        /// Only this subtype changes MaleHeader's pin denominations; any other subtype leaves every
        /// pin as CompPinDen.Pin.
        /// </summary>
        IDC = 1,
        XH = 2
    }

    public enum MicromSubtype : byte
    {
        NoType = 0,
        MomentarySW_5mm = 1,
        Display_7S_1_diggit = 2,
        Display_7S_1_diggit_with_dp = 3,
        Display_7S_1_diggit_with_dp_and_mark = 4,
        Display_7S_2_diggits_blue = 5,
        Display_7S_2_diggits_rood = 6,
        Display_Num_4_diggits = 7,
        Display_LCD_Alfanum_4_diggits = 8,
        Display_Num_8_diggits = 9,
        Display_Num_6_diggits = 10,
        Display_Num_8_diggits_dp = 11,
        Display_LCD_Alfanum_3_diggits = 12,
        Display_LCD_4x20 = 13,
        Display_7CS_4_diggits = 14,
        Display_7CS_8_diggits = 15
    }

    public enum ConnLoc : byte
    {
        CONN1 = 0,
        CONN2 = 1
    }

    public enum PotType : byte
    {
        NoData = 0,
        Rotary = 1,
        Lineal = 2
    }

    public enum LedType : byte
    {
        NoType = 0,                                                         // No tipo
        White = 1,
        WarmWhite = 2,
        Green = 3,
        Red = 4,
        Amber = 5
    }

    public enum PushbuttonType : byte
    {
        NoType = 0,                                                         // No tipo
        Momentary = 1,
        Locked = 2
    }

    public enum ReleType : byte
    {
        NoType = 0,                                                         // No tipo
        GS205T = 1
    }

    public enum ServoType : byte
    {
        NoData = 0,
        MiniServo = 1,
        Futaba = 2
    }

    /// <summary>
    /// Each angle selects a pin count in Rotary: 30 degrees gives 13 pins (12 positions plus GND),
    /// 45 degrees gives 9, and 90 degrees gives 5. NoType selects no count.
    /// </summary>
    public enum RotaryType : byte
    {
        NoType = 0,                                                         // No tipo
        _30Deg = 1,
        _45Deg = 2,
        _90Deg = 3
    }

    public enum KnobType : byte
    {
        No = 0,
        TwoBitsBin = 1
    }

    public enum Display7SegType : byte
    {
        NoType = 0,
        SC30x5A = 1,
        SC30x6A = 2,
        SC36x1W = 3,
        SC36x3W = 4,
        SC36x4W = 5,
        SC36x5W = 6,
        SC36x1G = 7,
        SC36x2G = 8,
        SC36x3G = 9,
        SC36x1Y = 10,
        SC36x6Y = 11,
        SC39x1Y = 12,
        SC39x1A = 13,
        SC39x1W = 14,
        SC36x1A = 15,
        SC36x2A = 16,
        SC36x3A = 17,
        SC36x5A = 18,
        SC36x6A = 19,
        SC36x7A = 20,
        SC39x3W = 21,
        SC39x4W = 22
    }
    public enum Display : byte
    {
        D0 = 0,
        D1 = 1,
        D2 = 2,
        D3 = 3,
        D4 = 4,
        D5 = 5,
        D6 = 6,
        D7 = 7,
        D8 = 8,
        D9 = 9,
        D10 = 10,
        D11 = 11,
        D12 = 12,
        D13 = 13,
        D14 = 14,
        D15 = 15,
        D16 = 16,
        D17 = 17,
        D18 = 18,
        D19 = 19,
        D20 = 20,
        D21 = 21,
        D22 = 22,
        D23 = 23,
        D24 = 24,
        D25 = 25,
        D26 = 26,
        D27 = 27,
        D28 = 28,
        D29 = 29,
        D30 = 30,
        D31 = 31,
        D32 = 32,
    }

    /// <summary>
    /// RotaryEncoder.CalculateRotDirAndSpeed sends _2BitsGray to the Gray decoder, _2Bits1809,
    /// _2Bits3015 and _2Bits1608 to the half-pulse decoder, and _2Bits1818 and _2Bits1212 to the
    /// four-edge pulse decoder; NoData yields no step. SetPinState also drives the event-raising
    /// path, but only for _2Bits1608.
    /// </summary>
    public enum EncoderType : byte
    {
        NoData = 0,
        _2BitsGray = 1,
        _2Bits1809 = 2,
        _2Bits3015 = 3,
        _2Bits1212 = 4,
        _2Bits1818 = 5,
        _2Bits1608 = 6
    }

    /// <summary>
    /// These values are used as numbers. Normal (1) and Speed1 (2) are the magnitudes of the signed
    /// steps the encoder decoders return, and the Gray decoder compares its stored 0/1 level
    /// against NA and Normal.
    /// </summary>
    public enum EncStep : byte
    {
        NA = 0,
        Normal = 1,
        Speed1 = 2,
        Speed2 = 3
    }

    public enum ElemType : byte
    {
        NoData = 0,
        Component = 1,
        Displa7Seg = 2,
        Led = 3,
        RotarySwitch = 4,
        RotEncoder = 5,
        Servo = 6,
        ToggleSwitch = 7,
        PushButton = 8,
        SimModule = 9
    }

    public enum AnnType : byte
    {
        NoType = 0,                                                         // No tipo
        Single = 1,
        Dual = 2
    }

    /// <summary>
    /// ToggleSwitch gives ON_OFF, MON_OFF and Locking_ON_OFF two pins, and gives ON_OFF_ON,
    /// MON_OFF_MON, MON_OFF_ON and Locking_ON_OFF_ON three pins. NoType and Magnetic_ON_OFF keep
    /// its default of two.
    /// </summary>
    public enum SwitchType : byte
    {
        NoType = 0,                                                         // No tipo
        ON_OFF = 1,
        ON_OFF_ON = 2,                                                         // on-off-on
        MON_OFF = 3,                                                         // (on)-off
        MON_OFF_MON = 4,                                                         // (on)-off-(on)
        MON_OFF_ON = 5,                                                          // (on)-off-on
        Locking_ON_OFF = 6,
        Locking_ON_OFF_ON = 7,
        Magnetic_ON_OFF = 8
    }

    /// <summary>
    /// Logical and hardware levels are inverted: ON is true, but HW_ON is 0 and HW_OFF is 1. _ON
    /// and _OFF express the same inverted sense as booleans, with _ON being false.
    /// </summary>
    public static class ConsC
    {
        public const bool OFF = false;
        public const bool ON = true;
        public const int HW_ON = 0;
        public const int HW_OFF = 1;
        public const bool _ON = false;
        public const bool _OFF = true;
    }

    /// <summary>
    /// Holds the last direction of the Gray decoder, which records CounterClockWise for any result
    /// that is not positive, including 0.
    /// </summary>
    public enum EncRotation : byte
    {
        NA = 0,
        ClockWise = 1,
        CounterClockWise = 2
    }


}
