// Stand-in for UnityEngine.Assertions' Assert (Unity engine, not available here).
using System;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message) : base(message)
        {
        }
    }

    public static class Assert
    {
        public static void IsTrue(bool condition, string message = null)
        {
            if (!condition)
            {
                throw new AssertionException(message ?? "Value was False");
            }
        }

        public static void IsNotNull(object value, string message = null)
        {
            if (value == null || (value is Object && (Object)value == null))
            {
                throw new AssertionException(message ?? "Value was Null");
            }
        }
    }
}
