// Stand-in for the iTween key-name constants the game's iTween copy carries (iTween, not available here).
public static class iTweenKey
{
    public static class MoveTo
    {
        public const string position = "position";
        public const string speed = "speed";
        public const string easetype = "easetype";
        public const string oncomplete = "oncomplete";
        public const string oncompletetarget = "oncompletetarget";
    }
}
