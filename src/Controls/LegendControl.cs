namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// The control that holds a legend frame's contents. LegendInfo only carries a reference to it.
    /// </summary>
    public class LegendControl
    {
    }

    /// <summary>
    /// The text or title frame of a legend. TextFrameInfo only carries a reference to it.
    /// </summary>
    public class LegendTextFrame
    {
    }

    /// <summary>
    /// The font auto size setting of a legend. LegendInfo only carries it.
    /// </summary>
    public class FontAutoSizeSetting
    {
    }
}
