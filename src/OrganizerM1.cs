using UnityEngine;

// Player 1's shot counters in the two-player game, as Organizer's.
[System.Serializable]
public class OrganizerM1 : MonoBehaviour {
	public static int Strzaly;
	public static int IDStrzalu;
}
