/*
 * Builds a fixed palette of the framework's named colors and hands them out by index as Vector4
 * values. The constructor runs Init, which writes the colors, in alphabetical order of name, into
 * a 150-slot array and records how many it wrote in nbrColors. Callers read entries through
 * GetColor or straight from the public colors array. Indices from nbrColors up to 149 hold default
 * colors rather than named ones.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MelsaRo
{
    public class XyColorSelect
    {
        /// <summary>
        /// Capacity of the colors array. Init fills 140 slots, so the last 10 keep the default
        /// Color value.
        /// </summary>
        private const int MaxColors = 150;


        /// <summary>
        /// Set by Init to the number of entries written, which is 140 here. GetColor does not check
        /// indices against it.
        /// </summary>
        public int nbrColors;
        /// <summary>
        /// Allocated at full capacity up front. Unfilled slots hold default(Color), with every
        /// channel zero.
        /// </summary>
        public Color[] colors = new Color[MaxColors];

        public XyColorSelect()
        {
            Init();
        }

        /// <summary>
        /// Converts the stored packed color to four floats in the 0 to 1 range. For example, index
        /// 113, Color.Red, gives (1, 0, 0, 1). Indices 140 to 149 give (0, 0, 0, 0), and an index
        /// below 0 or above 149 throws IndexOutOfRangeException.
        /// </summary>
        public Vector4 GetColor(int i)
        {
            return (colors[i].ToVector4());
        }

        /// <summary>
        /// Can be called again: index restarts at 0, so the same 140 slots are overwritten and
        /// nbrColors comes out unchanged.
        /// </summary>
        public void Init()
        {
            int index = 0;

            // Each slot's index is its position in this list. Inserting or removing a line shifts
            // every later color and changes what any index held by a caller selects.
            colors[index++] = Color.AliceBlue;
            colors[index++] = Color.AntiqueWhite;
            colors[index++] = Color.Aqua;
            colors[index++] = Color.Aquamarine;
            colors[index++] = Color.Azure;
            colors[index++] = Color.Beige;
            colors[index++] = Color.Bisque;
            // Index 7. Blue, two lines down, is index 9.
            colors[index++] = Color.Black;
            colors[index++] = Color.BlanchedAlmond;
            colors[index++] = Color.Blue;
            colors[index++] = Color.BlueViolet;
            colors[index++] = Color.Brown;
            colors[index++] = Color.BurlyWood;
            colors[index++] = Color.CadetBlue;
            colors[index++] = Color.Chartreuse;
            colors[index++] = Color.Chocolate;
            colors[index++] = Color.Coral;
            colors[index++] = Color.CornflowerBlue;
            colors[index++] = Color.Cornsilk;
            colors[index++] = Color.Crimson;
            colors[index++] = Color.Cyan;
            colors[index++] = Color.DarkBlue;
            colors[index++] = Color.DarkCyan;
            colors[index++] = Color.DarkGoldenrod;
            colors[index++] = Color.DarkGray;
            colors[index++] = Color.DarkGreen;
            colors[index++] = Color.DarkKhaki;
            colors[index++] = Color.DarkMagenta;
            colors[index++] = Color.DarkOliveGreen;
            colors[index++] = Color.DarkOrange;
            colors[index++] = Color.DarkOrchid;
            colors[index++] = Color.DarkRed;
            colors[index++] = Color.DarkSalmon;
            colors[index++] = Color.DarkSeaGreen;
            colors[index++] = Color.DarkSlateBlue;
            colors[index++] = Color.DarkSlateGray;
            colors[index++] = Color.DarkTurquoise;
            colors[index++] = Color.DarkViolet;
            colors[index++] = Color.DeepPink;
            colors[index++] = Color.DeepSkyBlue;
            colors[index++] = Color.DimGray;
            colors[index++] = Color.DodgerBlue;
            colors[index++] = Color.Firebrick;
            colors[index++] = Color.FloralWhite;
            colors[index++] = Color.ForestGreen;
            colors[index++] = Color.Fuchsia;
            colors[index++] = Color.Gainsboro;
            colors[index++] = Color.GhostWhite;
            colors[index++] = Color.Gold;
            colors[index++] = Color.Goldenrod;
            colors[index++] = Color.Gray;
            // Index 51.
            colors[index++] = Color.Green;
            colors[index++] = Color.GreenYellow;
            colors[index++] = Color.Honeydew;
            colors[index++] = Color.HotPink;
            colors[index++] = Color.IndianRed;
            colors[index++] = Color.Indigo;
            colors[index++] = Color.Ivory;
            colors[index++] = Color.Khaki;
            colors[index++] = Color.Lavender;
            colors[index++] = Color.LavenderBlush;
            colors[index++] = Color.LawnGreen;
            colors[index++] = Color.LemonChiffon;
            colors[index++] = Color.LightBlue;
            colors[index++] = Color.LightCoral;
            colors[index++] = Color.LightCyan;
            colors[index++] = Color.LightGoldenrodYellow;
            colors[index++] = Color.LightGray;
            colors[index++] = Color.LightGreen;
            colors[index++] = Color.LightPink;
            colors[index++] = Color.LightSalmon;
            colors[index++] = Color.LightSeaGreen;
            colors[index++] = Color.LightSkyBlue;
            colors[index++] = Color.LightSlateGray;
            colors[index++] = Color.LightSteelBlue;
            colors[index++] = Color.LightYellow;
            colors[index++] = Color.Lime;
            colors[index++] = Color.LimeGreen;
            colors[index++] = Color.Linen;
            colors[index++] = Color.Magenta;
            colors[index++] = Color.Maroon;
            colors[index++] = Color.MediumAquamarine;
            colors[index++] = Color.MediumBlue;
            colors[index++] = Color.MediumOrchid;
            colors[index++] = Color.MediumPurple;
            colors[index++] = Color.MediumSeaGreen;
            colors[index++] = Color.MediumSlateBlue;
            colors[index++] = Color.MediumSpringGreen;
            colors[index++] = Color.MediumTurquoise;
            colors[index++] = Color.MediumVioletRed;
            colors[index++] = Color.MidnightBlue;
            colors[index++] = Color.MintCream;
            colors[index++] = Color.MistyRose;
            colors[index++] = Color.Moccasin;
            colors[index++] = Color.NavajoWhite;
            colors[index++] = Color.Navy;
            colors[index++] = Color.OldLace;
            colors[index++] = Color.Olive;
            colors[index++] = Color.OliveDrab;
            colors[index++] = Color.Orange;
            colors[index++] = Color.OrangeRed;
            colors[index++] = Color.Orchid;
            colors[index++] = Color.PaleGoldenrod;
            colors[index++] = Color.PaleGreen;
            colors[index++] = Color.PaleTurquoise;
            colors[index++] = Color.PaleVioletRed;
            colors[index++] = Color.PapayaWhip;
            colors[index++] = Color.PeachPuff;
            colors[index++] = Color.Peru;
            colors[index++] = Color.Pink;
            colors[index++] = Color.Plum;
            colors[index++] = Color.PowderBlue;
            colors[index++] = Color.Purple;
            // Index 113, the value traced in GetColor.
            colors[index++] = Color.Red;
            colors[index++] = Color.RosyBrown;
            colors[index++] = Color.RoyalBlue;
            colors[index++] = Color.SaddleBrown;
            colors[index++] = Color.Salmon;
            colors[index++] = Color.SandyBrown;
            colors[index++] = Color.SeaGreen;
            colors[index++] = Color.SeaShell;
            colors[index++] = Color.Sienna;
            colors[index++] = Color.Silver;
            colors[index++] = Color.SkyBlue;
            colors[index++] = Color.SlateBlue;
            colors[index++] = Color.SlateGray;
            colors[index++] = Color.Snow;
            colors[index++] = Color.SpringGreen;
            colors[index++] = Color.SteelBlue;
            colors[index++] = Color.Tan;
            colors[index++] = Color.Teal;
            colors[index++] = Color.Thistle;
            colors[index++] = Color.Tomato;
            colors[index++] = Color.Turquoise;
            colors[index++] = Color.Violet;
            colors[index++] = Color.Wheat;
            // Index 136.
            colors[index++] = Color.White;
            colors[index++] = Color.WhiteSmoke;
            colors[index++] = Color.Yellow;
            // Last entry, at index 139, which leaves index at 140.
            colors[index++] = Color.YellowGreen;

            // Recorded after the last write, so it equals the count of colors listed above, 140.
            nbrColors = index; 
        }
    }
}
