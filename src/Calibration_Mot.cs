using log4net;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CalteVel
{
    // \dPurpose: Motor calibration data: the points of the chosen custom preset.
    public class Calibration_Mot
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Calibration_Mot));

        public static List<(int PointNumber, int Expansion, int Divergence)> presetCoord = new List<(int PointNumber, int Expansion, int Divergence)>();

        // \dPurpose: Loads a custom preset file into presetCoord.
        // \dNotes: One point a line: PointNumber;Expansion;Divergence (motor positions in steps).
        public static void LoadPreset(string path)
        {
            presetCoord.Clear();
            foreach (string line in File.ReadAllLines(path).Where(l => l.Trim() != ""))
            {
                int[] point = line.Split(';').Select(int.Parse).ToArray();
                presetCoord.Add((point[0], point[1], point[2]));
            }
            log.Info("Custom preset loaded: " + path + ", points: " + presetCoord.Count);
        }
    }
}
