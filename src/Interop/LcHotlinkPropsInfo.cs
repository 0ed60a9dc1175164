using System;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// Hotlink settings of a layer that the hotlink properties dialog edits.
    /// </summary>
    public class LcHotlinkPropsInfo : ICloneable
    {
        private string m_FileNameExpression;
        private bool m_Dirty;

        public LcHotlinkPropsInfo(string fileNameExpression)
        {
            m_FileNameExpression = fileNameExpression;
        }

        /// <summary>
        /// Expression that gives the file a hotlink launches. Changing it makes the info dirty.
        /// </summary>
        public string FileNameExpression
        {
            get
            {
                return m_FileNameExpression;
            }
            set
            {
                if (value != m_FileNameExpression)
                {
                    m_FileNameExpression = value;
                    m_Dirty = true;
                }
            }
        }

        /// <summary>
        /// True once a value has been changed.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return m_Dirty;
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Takes all of the other info's values, Dirty included.
        /// </summary>
        public void Merge(LcHotlinkPropsInfo other)
        {
            m_FileNameExpression = other.m_FileNameExpression;
            m_Dirty = other.m_Dirty;
        }
    }
}
