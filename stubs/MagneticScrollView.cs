// Replacement for the Magnetic Scroll View package: only what the game's scripts call. Nothing is
// drawn; the rect just records which element it shows.
using UnityEngine;

namespace MagneticScrollView
{
    public class MagneticScrollRect : MonoBehaviour
    {
        /// <summary>The index of the element the scroll view shows.</summary>
        public int CurrentSelectedIndex { get; private set; }

        /// <summary>Jumps to the element at index at once, without scrolling animation.</summary>
        public void InstantScrollTo(int index) { CurrentSelectedIndex = index; }
    }
}
