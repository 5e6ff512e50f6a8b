// Stand-in for the Xceed.Document.NET library (DocX), which no served package holds. It has only the
// members Gartevo.gwf calls, and keeps the text and formatting it is given so they can be read back.
using System.Collections.Generic;
using System.Drawing;

namespace Xceed.Document.NET
{
    public enum Alignment { left, center, right }

    public class Font
    {
        public Font(string sName) { Name = sName; }
        public string Name { get; }
    }

    /// <summary>A table row of iCells cells, each holding one empty paragraph.</summary>
    public class Row
    {
        public Row(int iCells)
        {
            Cells = new List<Cell>();
            for (int i = 0; i < iCells; i++) Cells.Add(new Cell());
        }
        public List<Cell> Cells { get; }
    }

    public class Cell
    {
        public List<Paragraph> Paragraphs { get; } = new List<Paragraph> { new Paragraph() };
    }

    /// <summary>Each call formats the text appended last, as the chained calls expect.</summary>
    public class Paragraph
    {
        public string Text { get; private set; } = "";
        public string FontName { get; private set; }
        public double Size { get; private set; }
        public bool IsBold { get; private set; }
        public Color TextColor { get; private set; }
        public Alignment Alignment { get; set; }
        public double Before { get; private set; }
        public double After { get; private set; }

        public Paragraph Append(string sText) { Text += sText; return this; }
        public Paragraph Font(Font oFont) { FontName = oFont.Name; return this; }
        public Paragraph FontSize(double dSize) { Size = dSize; return this; }
        public Paragraph Bold(bool bBold) { IsBold = bBold; return this; }
        public Paragraph Color(Color oColor) { TextColor = oColor; return this; }
        public void SpacingBefore(double dSpacing) { Before = dSpacing; }
        public void SpacingAfter(double dSpacing) { After = dSpacing; }
    }
}
