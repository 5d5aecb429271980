/*
 * A serializable UnityEvent that passes one float to listeners set up in the Inspector.
 */
using System;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    [Serializable]
    public class KnobFloatValueEvent : UnityEvent<float>
    {
    }
}
