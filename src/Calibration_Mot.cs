using System.Collections.Generic;

namespace CalteVel
{
    // \dPurpose: Motor calibration data: the points of the chosen custom preset.
    public class Calibration_Mot
    {
        public static List<(int PointNumber, int Expansion, int Divergence)> presetCoord = new List<(int PointNumber, int Expansion, int Divergence)>();
    }
}
