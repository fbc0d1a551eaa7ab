using UnityEngine;

// Player 2's shot counters in the two-player game, as Organizer's.
[System.Serializable]
public class OrganizerM2 : MonoBehaviour {
	public static int Strzaly;
	public static int IDStrzalu;
}
