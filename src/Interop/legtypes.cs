using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media;
using TeltaTro.MelsaNex.Controls;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// Legend Frame information that the Legend Dialog populates before it adds Legend to Legend Window.
    /// </summary>
    public class LegendInfo
    {
        /// <summary>
        /// Map Layer Handle in the MapWindow - This is the unique identifier for a map layer
        /// </summary>
        public uint hMapLayer;
        /// <summary>
        /// Set this to True if Create Legend For is Theme Only, false otherwise. Used purely for internal purpose
        /// </summary>
        public bool bThemeLegend;
        /// <summary>
        /// Transparency of Legend Frame, same as Map Layer
        /// </summary>
        public Int16 alpha;
        /// <summary>
        /// Enhanced Rendering feature makes multi layered maps more visually attractive
        /// </summary>
        public bool bEnhancedRendering;
        /// <summary>
        /// Smoothing options for Text, Images and Vector rendering
        /// </summary>
        public Int16 nTextSmoothing;
        /// <summary>
        /// Smoothing options for Text, Images and Vector rendering
        /// </summary>
        public Int16 nImageSmoothing;
        /// <summary>
        /// Smoothing options for Text, Images and Vector rendering
        /// </summary>
        public Int16 nVectorSmoothing;
        /// <summary>
        /// Map Cache Spec Handle for a particular Map Layer - This is the unique identifier for Map Cache Spec
        /// </summary>
        public uint hCacheSpec;
        /// <summary>
        /// LegendControl which has all the Legend related information - Associated with the Legend Frame in a Legend Window
        /// </summary>
        public TeltaTro.MelsaNex.Controls.LegendControl pLegendControl;
        /// <summary>
        /// List of Style Handles for a Legend Frame
        /// </summary>
        public List<uint> pStyleOverride;
        /// <summary>
        /// Refreshable property of a Legend Frame 
        /// </summary>
        public bool bRefreshable;
        /// <summary>
        /// Visible Property of a Legend Frame
        /// </summary>
        public bool bVisible;
        /// <summary>
        /// Starting points of Legend Frame in X direction
        /// </summary>
        public double posX;
        /// <summary>
        /// Starting points of Legend Frame in Y direction
        /// </summary>
        public double posY;
        /// <summary>
        /// Minimum Swatch Width in pts for a Legend Frame
        /// </summary>
        public int ptsMinSwatchWidth;
        /// <summary>
        /// Minimum Swatch Height in Pts for a Legend Frame
        /// </summary>
        public int ptsMinSwatchHeight;
        /// <summary>
        /// Minimum Line Length in pts for a Legend Frame
        /// </summary>
        public int ptsMinLineLength;
        /// <summary>
        /// Font Height of Content in Legend Frame
        /// </summary>
        public int iFontHeight;
        /// <summary>
        /// Font Auto Size Setting for a Legend
        /// </summary>
        public FontAutoSizeSetting LgdInfoFontAutoSize;
        /// <summary>
        /// Preferences Units - Units for the Width, Height, LineLength etc of the Legend Frame
        /// </summary>
        public short prefUnits;
        /// <summary>
        /// Maximum width set for the Legend Frame. After Reaching this Width the frame breaks into more columns
        /// </summary>
        public double labelMaxWidth;
        /// <summary>
        /// Stacking order of the Legend Frame. It starts at 0 when not set, so frames left unset
        /// all share the same order value.
        /// </summary>
        public int zIndex;
        /// <summary>
        /// The brush fields below are references to WPF brushes and start out null if the dialog
        /// leaves them unset. A reader should allow for null here. If an unfrozen brush is shared
        /// with a live control, changing its Color also changes what that control shows.
        /// </summary>
        public SolidColorBrush frameBackground;
        public SolidColorBrush frameForeground;
        public SolidColorBrush frameBorder;
        /// <summary>
        /// Pen width for frameBorder. It starts at 0.0 when not set, so a border brush may be
        /// present while the pen width is still zero.
        /// </summary>
        public double frameBorderPenWidth;
        /// <summary>
        /// Name of the Legend Frame. It starts out null rather than empty when not set, so any code
        /// that compares or displays it should allow for null.
        /// </summary>
        public string frameName;
    }

    /// <summary>
    /// Text Frame settings that the dialog fills in before it adds a text or title frame. It is a
    /// class, so every holder of the same instance sees changes made to it. pLegendTitle starts out
    /// null until it is assigned.
    /// </summary>
    public class TextFrameInfo
    {
        /// <summary>
        /// Whether this Text Frame is refreshable or not
        /// </summary>
        public bool bRefreshable;
        /// <summary>
        /// Whether this Text Frame is visible or not
        /// </summary>
        public bool bVisible;
        /// <summary>
        /// Starting Point of X direction for the Text Frame
        /// </summary>
        public double posX;
        /// <summary>
        /// Starting Point of Y direction for the Text Frame
        /// </summary>
        public double posY;
        /// <summary>
        /// Width set for the Text Frame to wrap the contents within the Text Frame
        /// </summary>
        public double frameWidth;
        /// <summary>
        /// Legend Text Frame structure that has all the Text Frame related information
        /// </summary>
        public LegendTextFrame pLegendTitle;
        /// <summary>
        /// Set that this is a Title Frame or Not - "true"  - if this is title Frame else "false"
        /// </summary>
        public bool bTitleFrame;
    }
}
