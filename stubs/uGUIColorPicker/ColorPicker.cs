// Stand-in for the bought colour picker asset: the picker's colour, and the packing of a colour's
// four bytes into a uint and back.
using UnityEngine;

namespace uGUIColorPicker
{
    public class ColorPicker : MonoBehaviour
    {
        public Color CurrentColor { get; private set; }

        public void SetColor(Color color)
        {
            CurrentColor = color;
        }

        public static uint ColorToUInt(Color32 color)
        {
            return (uint)(color.r << 24 | color.g << 16 | color.b << 8 | color.a);
        }

        public static Color32 UIntToColor32(uint value)
        {
            return new Color32((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
        }
    }
}
