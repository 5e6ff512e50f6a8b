using Xunit;
public class SmokeTests { [Fact] public void Runs() { Assert.Equal(91, SimCards.ConsS.ConvertAsciiToDisp.Length); } }
