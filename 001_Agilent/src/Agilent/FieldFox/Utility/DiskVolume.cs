using System;
using System.IO;

namespace Agilent.FieldFox.Utility
{
    /// <summary>
    /// A storage volume, named by a path on it.
    /// </summary>
    public class DiskVolume
    {
        private readonly string m_Path;

        public DiskVolume(string path)
        {
            m_Path = path;
        }

        /// <summary>True when the volume is there.</summary>
        public bool Available
        {
            get { return !String.IsNullOrEmpty(m_Path) && Directory.Exists(m_Path); }
        }
    }
}
