/// <summary>
/// Kill targets by enemy kind that a campaign level must meet.
/// </summary>
[System.Serializable]
public class Campaign
{
	public int ships;
	public int tanks;
	public int bunkers;
	public int planes;
}
