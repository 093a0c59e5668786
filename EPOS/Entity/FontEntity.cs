/*
 * Holds only values, unlike Font, which owns a GDI+ handle, so copies need no disposal; a Font
 * rebuilt from them needs its own.
 */
using System;
using System.Drawing;

namespace EPOS.Entity
{
    /// <summary>
    /// 可序列化的字体描述(new Font(FamilyName, EmSize, Style, Unit, GdiCharSet, GdiVerticalFont))
    /// </summary>
    [Serializable]
    public class FontEntity
    {
        public string FamilyName { get; set; }
        public float EmSize { get; set; }
        public FontStyle Style { get; set; }
        public GraphicsUnit Unit { get; set; }
        public byte GdiCharSet { get; set; }
        public bool GdiVerticalFont { get; set; }
    }
}
