using Xunit;

public class LevelfailTests : Play
{
	[Fact]
	public void Guitexscale_KeepsProportionsAndScalesWithTheScreenWidth()
	{
		Guitexscale.buttoncalculations(200, 100, 1280, 720);
		Assert.Equal(200, 1280 / Guitexscale.ydashval, 3);
		Assert.Equal(100, 1280 / Guitexscale.zval, 3);
		Assert.Equal(300, 1920 / Guitexscale.ydashval, 3);
		Assert.Equal(150, 1920 / Guitexscale.zval, 3);
	}
}
