[System.Serializable]
public class StarData
{
	// Three ascending score thresholds.
	public int[] star;
}
