namespace Wenzil.Console
{
    /// <summary>
    /// Values set from the console that override the game's own; null when not set.
    /// </summary>
    public static class AdminOverride
    {
        // The percentage of each hit that lands on the fish.
        public static int? dmgrate;
    }
}
