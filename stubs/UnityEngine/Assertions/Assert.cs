// Stand-in for UnityEngine.Assertions' Assert (Unity engine, not available here).
namespace UnityEngine.Assertions
{
    internal static class Assert
    {
    }
}
