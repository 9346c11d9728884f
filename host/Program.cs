using System;

namespace Game
{
    public static class Program
    {
        /// <summary>
        /// Starts the game at the main menu and plays the commands typed on standard input, one a line.
        /// DORTAVEX_AD_SERVER, when set, is kept as the ad server's address.
        /// </summary>
        public static int Main(string[] args)
        {
            return Host.Run(Console.In, Console.Out, Environment.GetEnvironmentVariable("DORTAVEX_AD_SERVER"));
        }
    }
}
