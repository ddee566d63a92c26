using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Maps wavelength in nm to a piecewise-linear color. For example, 545 to 560 raises red by 17
    /// per nm, so 560 gives 255. From 560 to 780 red falls as 255 - 75/220*(w-560), so 650 gives
    /// 224 and 780 gives 180.
    /// </summary>
    public static class WaveLengthToRGBConverter
    {
        /// <summary>
        /// Converts a wavelength (in nm) to an RGB color.
        /// </summary>
        public static Color ConvertWaveLengthToRGB(double wavelength)
        {
            // Red level
            // Green level
            // Blue level
            int
                R = 255,
                G = 0,
                B = 0;

            // Set colors according to the following wavelength
            //       wavelength < 380       Blue is 100
            // 380 <= wavelength < 445       Blue from 100 => 255
            // 445 <= wavelength < 490       Blue is 255, Green from 0 => 255
            // 490 <= wavelength < 545       Green is 255, Blue from 255 => 0
            // 545 <= wavelength < 560       Green is 255, Red from 0 => 255
            // 560 <= wavelength < 650       Green from 255 => 0, Red from 255 down
            // 650 <= wavelength < 780       Red down to 180
            // 780 <= wavelength             Red is 180
            if (wavelength < 380) { B = 100; G = 0; R = 0; }
            else if (wavelength < 445) { B = (int)(155f / 65f * (wavelength - 380.0) + 100.0); G = 0; R = 0; }
            else if (wavelength < 490) { B = 255; G = (int)(255f / 45f * (wavelength - 445.0)); R = 0; }
            else if (wavelength < 545) { B = (int)(-255.0 * ((wavelength - 490.0) / (545.0 - 490.0)) + 255.0); G = 255; R = 0; }
            else if (wavelength < 560) { B = 0; G = 255; R = (int)(17.0 * (wavelength - 545.0)); }
            else if (wavelength < 650) { B = 0; G = (int)(-255f / 90f * (wavelength - 560.0) + 255.0); R = (int)(-75f / 220f * (wavelength - 560.0) + 255.0); }
            else if (wavelength < 780) { B = 0; G = 0; R = (int)(-75f / 220f * (wavelength - 560.0) + 255.0); }
            else { B = 0; G = 0; R = 180; }

            // Each branch keeps R, G and B inside 0 to 255 for its range, so FromArgb does not
            // throw. Inputs below 380 give dark blue, and 780 or above give red 180.
            Color color = Color.FromArgb(R, G, B);
            return color;
        }
    }
}
