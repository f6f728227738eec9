/// <summary>
/// Race-end flags that LapManager reads; nothing in these scripts sets them.
/// </summary>
public class GameFlagsManager {

	public static bool IsGameSucceed, IsGameFailed;
}
