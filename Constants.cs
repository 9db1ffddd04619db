/// <summary>
/// Holds application-wide constants; PROGNAME also names the per-user data folder where
/// HyperEstraier keeps its working files.
/// </summary>
public static class Constants
{
	// アプリケーション名
	public const string PROGNAME = "KWICFinder4";
	public const int PRETEXTLEN = 16;
	public const int POSTTEXTLEN = 32;

	public const string T_PASSWORD = "PASSWORD_PLACEHOLDER";
	public const int TRIALPERIOD = 30;			// 試用期限 30日

	public const bool FREEVERSION = false;		// true:期限付きライセンス false:完全版

}
