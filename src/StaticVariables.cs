/*
 * Flags and counters shared by the stunt scripts and the sound player for the whole run.
 */
public static class StaticVariables
{
	public static bool soundsEnabled = true;
	public static int HurdleCross;
	public static bool GameSuccess;
	public static bool GameFail;
	public static int LevelCounter;
}
