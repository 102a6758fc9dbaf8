/*
 * Derives the map's water color: Reset strips '#' from both ends of mapColor and converts the
 * remaining hex text to a Unity Color.
 */
using UnityEngine;
using Qarth;

namespace SydaTia.Game {
    public partial class TDMap {

            public Color WaterColor
            {
                get { return m_WaterColor; }
            }
            private Color m_WaterColor;

            public void Reset()
            {
                ExtractHexColor();
            }

            private void ExtractHexColor()
            {
                m_WaterColor = mapColor.Trim('#').HexToColor();
            }
    }
}
