namespace TeltaTro.MelsaNex.Win32
{
    /// <summary>
    /// Window messages handled by the managed windows.
    /// </summary>
    public enum M
    {
        WM_SIZE = 0x0005,
        WM_WINDOWPOSCHANGING = 0x0046
    }
}
