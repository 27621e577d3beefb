/*
 * Declares four animation modes for the lightning bolt, the first being None.
 */
using System;

using UnityEngine;

namespace DigitalRuby.LightningBolt
{
    public enum LightningBoltAnimationMode
    {
        None,
        Random,
        Loop,
        PingPong
    }
}
