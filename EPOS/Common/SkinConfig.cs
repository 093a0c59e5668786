using System.Collections.Generic;
using System.Drawing;
using EPOS.Entity;

namespace EPOS.Common
{
    /// <summary>
    /// 皮肤配置: the colours of each theme, looked up by group and key.
    /// </summary>
    public class SkinConfig
    {
        public static SkinConfig Instance { get; } = new SkinConfig();

        private const string DEFAULT_THEME = "default";

        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>
        {
            { Key(DEFAULT_THEME, ThemeGroupEnum.TOP, "top_back_color"), Color.SteelBlue },
        };

        private static string Key(string theme, ThemeGroupEnum group, string key)
        {
            return string.Format("{0}/{1}/{2}", theme, group, key);
        }

        /// <summary>
        /// The colour of the key in the theme; a theme without it falls back to the default
        /// theme, and an unknown key gives Color.Empty.
        /// </summary>
        public Color GetColor(string theme, ThemeGroupEnum group, string key)
        {
            Color color;
            if (_colors.TryGetValue(Key(theme ?? DEFAULT_THEME, group, key), out color)
                || _colors.TryGetValue(Key(DEFAULT_THEME, group, key), out color))
                return color;
            return Color.Empty;
        }
    }
}
