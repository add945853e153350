// Stand-in for the DoorController of BrokenVector's Low Poly Fence Pack (the fence gate asset): ToggleDoor swings the gate
// open or shut at once, and IsDoorOpen / IsDoorClosed report it.
using UnityEngine;

namespace BrokenVector.LowPolyFencePack
{
    public class DoorController : MonoBehaviour
    {
        public bool IsDoorOpen { get; private set; }
        public bool IsDoorClosed => !IsDoorOpen;

        public void ToggleDoor()
        {
            IsDoorOpen = !IsDoorOpen;
            Engine.Show(this, "gate " + (IsDoorOpen ? "opens" : "closes"));
        }
    }
}
