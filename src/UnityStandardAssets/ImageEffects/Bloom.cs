/*
 * Declares the bloom option enums: tweak level, HDR mode (Auto, On or Off) and screen blend mode.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic,
        Complex
    }

    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }

    public enum BloomScreenBlendMode
    {
        Screen,
        Add,
    }
}
