using System;

namespace Game
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return Host.Run(Console.In, Console.Out, Environment.GetEnvironmentVariable("DORTAVEX_AD_SERVER"));
        }
    }
}
