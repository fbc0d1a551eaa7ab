using UnityEngine;

// The shared shot counters: each shot adds one to Strzaly and steps IDStrzalu; SilaPocisku1 is the strength
// of the heavy shot.
[System.Serializable]
public class Organizer : MonoBehaviour {
	public static int Strzaly;
	public static int IDStrzalu;
	public static float SilaPocisku1;
}
