public class BossFactory
{
	public static BossFactory init()
	{
		return new BossFactory();
	}

	/// <summary>
	/// Every boss name is served by the one Boss kind.
	/// </summary>
	public Boss getBoss(string bossName)
	{
		return new Boss();
	}
}
