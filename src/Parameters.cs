using System.Collections.Generic;

namespace CalteVel
{
    // \dPurpose: Parameters of one connected device and its lens model.
    public class Parameters
    {
        public string Serial;
        public string DeviceName;
        public string Port;
        public string Model;
        public List<string> presetList = new List<string>();
        public bool isCustomPreset;
        public int Position1;
        public int Position2;
    }
}
