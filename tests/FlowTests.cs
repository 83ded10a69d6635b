using Xunit;
using Xunit.Abstractions;

public class FlowTests
{
	readonly ITestOutputHelper output;

	public FlowTests (ITestOutputHelper output)
	{
		this.output = output;
	}

	[Fact]
	public void Explore ()
	{
		Game g = new Game ();
		try {
		g.ToLevel (1, 1);
		g.StartLevel ();
		g.FillOrder ();
		g.PayCash ();
		output.WriteLine (g.Show ("CashSlip") + g.Show ("ReturnTextObj") + g.Show ("ReturnRupees")+ g.Show ("CashBox")+ g.Show ("Wallet")+ g.Show ("CustomerCollection"));
		g.GiveChange ();
		g.Do ("drag CashSlip Wallet", "wait 6");
		output.WriteLine (g.Show ("TotalCoins") + g.Show ("CustomersList"));
		} finally { output.WriteLine (g.Log); }
	}
}
