// Stand-in for the Standard Assets image effects BlurEffect and MotionBlur: empty components whose
// enabled flag the game turns on and off.
using UnityEngine;

public class BlurEffect : MonoBehaviour { }

public class MotionBlur : MonoBehaviour { }
