public static class Constants {
    public const string PROGNAME = "KWICFinder4";
    /// <summary>
    /// Context characters shown before each hit; twice as many follow it.
    /// </summary>
    public const int PRETEXTLEN = 16;
    public const int POSTTEXTLEN = 32;

    public const string T_PASSWORD = "YOUR_PASSWORD_HASH";

    public const int TRIALPERIOD = 30;

    public const bool FREEVERSION = false;
}
