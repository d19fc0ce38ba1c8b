/// <summary>
/// The PlayerPrefs keys that the scripts share.
/// </summary>
public class gameEnum {

	/// <summary>
	/// PlayerPrefs and the saved file use these strings as keys, so after a rename, lookups miss
	/// values saved under the old name and get the default.
	/// </summary>
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string Money = "Money";
	public const string NoAds = "NoAds";
	public const string Train1unlocked = "Train1unlocked";
	public const string Train2unlocked = "Train2unlocked";
	public const string Train3unlocked = "Train3unlocked";
	public const string Train4unlocked = "Train4unlocked";
	public const string Train5unlocked = "Train5unlocked";
}
