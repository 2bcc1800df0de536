// Stand-in for the standard image effects (UnityStandardAssets.ImageEffects): camera effects that hold what the scripts set.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Antialiasing : Behaviour { }
    public class VignetteAndChromaticAberration : Behaviour { }
    public class BloomAndFlares : Behaviour { }
    public class ScreenSpaceAmbientObscurance : Behaviour { }

    public class DepthOfField : Behaviour
    {
        public float focalSize;
        public float aperture;
    }
}
