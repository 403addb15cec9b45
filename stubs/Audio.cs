// Stands in for UnityEngine.Audio: a mixer keeps the parameter values set on it; nothing is heard.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        // Exposed parameters by name, as last set.
        public Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }
    }

    public class AudioMixerGroup : Object
    {
    }
}
