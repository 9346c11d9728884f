// Stand-in for NGUI's NGUITools (NGUI plug-in, not available here).
public static class NGUITools
{
    public static void SetNativeSize(UIWidget widget)
    {
    }
}
