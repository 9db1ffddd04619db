namespace KWICFinder4
{
    /// <summary>
    /// The kinds of DPI that shcore's GetDpiForMonitor reports.
    /// </summary>
    public enum DpiType
    {
        Effective = 0,
        Angular = 1,
        Raw = 2
    }
}
