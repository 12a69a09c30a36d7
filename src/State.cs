// Playing comes first, so a fresh GameState plays.
public enum State
{
	Playing,
	Pause,
	GameOver,
	Victory
}
