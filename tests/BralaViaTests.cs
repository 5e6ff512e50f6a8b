/*
 * Builds BralaVia components and connectors from a msComponent that carries only Den and a subtype
 * byte. It checks the pin lists each constructor lays out, how pin states drive switches and
 * encoders, and how connectors index their pins. Pins are compared through their Den bytes in list
 * order, so both a changed kind and a changed order fail. The encoder tests make calls in sequence
 * on one object, since each result depends on the pins and times stored by earlier calls.
 * Back-dating ReceivedTimePinA or ReceivedTimePinB turns a step of 2 into a step of 1.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using BralaVia;
using BralaVia.Connectors;
using Xunit;

public class BralaViaTests
{
    static msComponent Comp(byte iSubtype) => new msComponent { Den = "C1", SubypeId = iSubtype };

    static byte[] Dens(Component oComp) => oComp.PinsList.Select(p => p.Den).ToArray();

    [Fact]
    public void Components_HaveTheirPins()
    {
        Assert.Equal(new[] { (byte)CompPinDen.Anode, (byte)CompPinDen.Cathode }, Dens(new Led(Comp(0))));
        Assert.Equal(new byte[] { 1, 5 }, Dens(new PushButton(Comp((byte)MicromSubtype.MomentarySW_5mm))));
        Assert.Equal(new byte[] { 1, 12, 2 }, Dens(new Potenciometer(Comp(0))));
        Assert.Equal(new byte[] { 2, 1 }, Dens(new Rele(Comp(0))));
        Assert.Equal(new[] { (byte)CompPinDen.GND, (byte)CompPinDen._5V, (byte)CompPinDen.PWD }, Dens(new Servo(Comp(0))));
        // Annunciator subtype 1 gets two pins and subtype 2 gets three, with the first Den
        // repeated; either way the type is CompType.Led.
        Assert.Equal(new byte[] { 9, 10 }, Dens(new Annunciator(Comp(1))));
        Assert.Equal(new byte[] { 9, 10, 9 }, Dens(new Annunciator(Comp(2))));
        // Positions is 9, yet pin 9 is GND while pin 8 carries _8. FindPin takes a pin number, not
        // a list index.
        var oRotary = new Rotary(Comp((byte)RotaryType._45Deg));
        Assert.Equal(9, oRotary.Positions);
        Assert.Equal((byte)CompPinDen._8, oRotary.FindPin(8).Den);
        Assert.Equal((byte)CompPinDen.GND, oRotary.FindPin(9).Den);
        Assert.Equal(CompType.Led, new Annunciator(Comp(1)).Type);
    }

    [Fact]
    public void ToggleSwitch_IsOnFollowsItsOnPin()
    {
        // An ON_OFF switch starts on. Clearing its ON pin turns it off, and SwithPos then reports
        // pin 2.
        var oSwitch = new ToggleSwitch(Comp((byte)SwitchType.ON_OFF));
        Assert.True(oSwitch.IsON());
        oSwitch.SetPinState((byte)CompPinDen.ON, false);
        Assert.False(oSwitch.IsON());
        Assert.Equal(2, oSwitch.SwithPos().PinNo);
        // ON_OFF_ON has pins _1, _2 and GND but no ON pin, so IsON is false and setting the ON
        // pin's state throws NullReferenceException.
        var oThree = new ToggleSwitch(Comp((byte)SwitchType.ON_OFF_ON));
        Assert.Equal(new[] { (byte)CompPinDen._1, (byte)CompPinDen._2, (byte)CompPinDen.GND }, Dens(oThree));
        Assert.False(oThree.IsON());
        Assert.Throws<NullReferenceException>(() => oThree.SetPinState((byte)CompPinDen.ON, true));
    }

    [Fact]
    public void Display7Seg_PinMapsPerSubtype()
    {
        // Each subtype has its own pin map, and Den 22 occurs twice here. FindPinByDen returns the
        // first match, pin 1.
        var oOne = new Display7Seg(Comp((byte)MicromSubtype.Display_7S_1_diggit_with_dp));
        Assert.Equal(new byte[] { 22, 18, 19, 17, 16, 22, 20, 15, 14, 13 }, Dens(oOne));
        Assert.Equal(1, oOne.FindPinByDen(22).PinNo);
        Assert.Equal(new byte[] { 19, 18, 22, 17, 16, 20, 15, 22, 14, 13 }, Dens(new Display7Seg(Comp((byte)MicromSubtype.Display_7S_2_diggits_rood))));
        Assert.Equal(13, new Display7Seg(Comp((byte)MicromSubtype.Display_Num_4_diggits)).PinsList.Count);
        Assert.Equal(14, new Display7Seg(Comp((byte)MicromSubtype.Display_LCD_Alfanum_4_diggits)).PinsList.Count);
        Assert.Equal(14, new Display7Seg(Comp((byte)MicromSubtype.Display_Num_8_diggits)).PinsList.Count);
        Assert.Equal(11, new Display7Seg(Comp((byte)MicromSubtype.Display_Num_6_diggits)).PinsList.Count);
        Assert.Equal(13, new Display7Seg(Comp((byte)MicromSubtype.Display_Num_8_diggits_dp)).PinsList.Count);
        // The 4x20 LCD gets no pins, and FindPin on it returns null rather than throwing.
        var oLcd = new Display7Seg(Comp((byte)MicromSubtype.Display_LCD_4x20));
        Assert.Empty(oLcd.PinsList);
        Assert.Null(oLcd.FindPin(1));
    }

    static RotaryEncoder Encoder(EncoderType iType) => new RotaryEncoder(Comp((byte)iType));

    [Fact]
    public void Encoder_GrayDecodesDirectionAndSpeed()
    {
        // On a fresh Gray encoder, A rising alone returns 0 and B rising next returns 2. With B
        // falling after A instead, the sign flips to -2.
        var oEnc = Encoder(EncoderType._2BitsGray);
        Assert.Equal(0, oEnc.CalculateRotDirAndSpeed(CompPinDen.A, true));
        Assert.Equal(2, oEnc.CalculateRotDirAndSpeed(CompPinDen.B, true));
        var oBack = Encoder(EncoderType._2BitsGray);
        oBack.CalculateRotDirAndSpeed(CompPinDen.A, true);
        Assert.Equal(-2, oBack.CalculateRotDirAndSpeed(CompPinDen.B, false));
        // The same pin twice steps against the last direction.
        Assert.Equal(1, oBack.CalculateRotDirAndSpeed(CompPinDen.B, true));
        // B's time is one second old, so the next step is 1 rather than 2.
        oBack.ReceivedTimePinB = DateTime.Now.AddSeconds(-1);
        Assert.Equal(1, oBack.CalculateRotDirAndSpeed(CompPinDen.A, false));
        // NoData returns 0 whatever pin changes.
        Assert.Equal(0, Encoder(EncoderType.NoData).CalculateRotDirAndSpeed(CompPinDen.A, true));
    }

    [Fact]
    public void Encoder_HalfPulseAndPulse()
    {
        // For _2Bits1809, B rising after A gives 2, while B falling right after gives 0. Only with
        // B's time back-dated does A falling give -1.
        var oHalf = Encoder(EncoderType._2Bits1809);
        Assert.Equal(0, oHalf.CalculateRotDirAndSpeed(CompPinDen.A, true));
        Assert.Equal(2, oHalf.CalculateRotDirAndSpeed(CompPinDen.B, true));
        Assert.Equal(0, oHalf.CalculateRotDirAndSpeed(CompPinDen.B, false));
        oHalf.ReceivedTimePinB = DateTime.Now.AddSeconds(-1);
        Assert.Equal(-1, oHalf.CalculateRotDirAndSpeed(CompPinDen.A, false));

        // For _2Bits1818 only the fourth call yields a step: two A's then two B's give 2. After
        // back-dating A's time, three B's then an A give -1.
        var oPulse = Encoder(EncoderType._2Bits1818);
        Assert.Equal(new[] { 0, 0, 0, 2 }, new[] { CompPinDen.A, CompPinDen.A, CompPinDen.B, CompPinDen.B }.Select(p => oPulse.CalculateRotDirAndSpeed(p, true)));
        oPulse.ReceivedTimePinA = DateTime.Now.AddSeconds(-1);
        Assert.Equal(new[] { 0, 0, 0, -1 }, new[] { CompPinDen.B, CompPinDen.B, CompPinDen.B, CompPinDen.A }.Select(p => oPulse.CalculateRotDirAndSpeed(p, true)));
    }

    [Fact]
    public void Encoder1608_RaisesAStepOnceBothPinsChanged()
    {
        var oEnc = Encoder(EncoderType._2Bits1608);
        var lSteps = new System.Collections.Generic.List<CompEventArgs>();
        oEnc.EncoderChangesEvent += (s, e) => lSteps.Add((CompEventArgs)e);
        // With both quick times at 0, four pin changes raise two events of step 1, the first
        // clockwise and the second not. A falling alone raises nothing.
        oEnc.SetQuickTimes(0, 0);
        oEnc.SetPinState((byte)CompPinDen.A, false);
        Assert.Empty(lSteps);
        oEnc.SetPinState((byte)CompPinDen.B, false);
        oEnc.SetPinState((byte)CompPinDen.B, true);
        oEnc.SetPinState((byte)CompPinDen.A, true);
        Assert.Equal(new[] { true, false }, lSteps.Select(e => e.EncClockWise));
        Assert.Equal(new[] { 1, 1 }, lSteps.Select(e => e.EncStep));
        // B ends with the state last set, true.
        Assert.False(oEnc.FindPinByDen((byte)CompPinDen.B).State == false);
    }

    [Fact]
    public void Connectors_HavePinsAndStates()
    {
        // Built with 40 and 32: pins 8 and 11 are Pin, 29 is _5V and 40 is GND.
        var oHeader = new MaleHeader("DI1", "inputs", (byte)ConnSubtype.IDC, 40, 32);
        Assert.Equal((byte)CompPinDen.Pin, oHeader.FindPin(8).Den);
        Assert.Equal((byte)CompPinDen._5V, oHeader.FindPin(29).Den);
        Assert.Equal((byte)CompPinDen.GND, oHeader.FindPin(40).Den);
        Assert.Equal((byte)CompPinDen.Pin, oHeader.FindPin(11).Den);
        // FindPinIndex is zero-based, so pin 40 is at 39, and an absent pin gives -1.
        Assert.Equal(39, oHeader.FindPinIndex(40));
        Assert.Equal(-1, oHeader.FindPinIndex(41));
        // Every terminal pin has Den 4. SetPinsState reads the mask bit 0 first: 0x05, binary 101,
        // sets pins 0 and 2. GetPinState and SetPinState use zero-based indexes, while FindPin
        // counts from 1.
        var oBlock = new ScrewTerminalBlock("T1", "terminal", 3, 3);
        Assert.Equal(new byte[] { 4, 4, 4 }, new byte[] { 1, 2, 3 }.Select(i => oBlock.FindPin(i).Den));
        oBlock.SetPinsState(new byte[] { 0x05 });
        Assert.Equal(new[] { true, false, true }, new[] { 0, 1, 2 }.Select(oBlock.GetPinState));
        oBlock.SetPinState(1, true);
        Assert.True(oBlock.GetPinState(1));
        var oBits = new BitArray(3);
        oBlock.SetPinsState(oBits);
        // The change made to oBits after SetPinsState shows in GetPinState(2), so the block reads
        // the BitArray it was given.
        oBits[2] = true;
        Assert.True(oBlock.GetPinState(2));
    }

    [Fact]
    public void Knob_LocationIsTheImageCentre()
    {
        // SetLocation adds half the image size: (100, 50) with a 40 by 20 image gives (120, 60).
        // Without a BaseImage, SetLocation throws NullReferenceException.
        var oKnob = new BralaVia.Knobs.Knob(0, "K1") { BaseImage = new Bitmap(40, 20) };
        Assert.Equal(Point.Empty, oKnob.Location);
        oKnob.SetLocation(new Point(100, 50));
        Assert.Equal(new Point(120, 60), oKnob.Location);
        Assert.Throws<NullReferenceException>(() => new BralaVia.Knobs.Knob(0, "K2").SetLocation(Point.Empty));
    }
}
