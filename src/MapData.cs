[System.Serializable]
public class MapData
{
	public string mapName;
	// Kill targets: campaigns[0] for level 2, campaigns[1] for level 6.
	public Campaign[] campaigns;
}
