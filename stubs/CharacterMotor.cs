// Stand-in for the engine's stock first-person controller (CharacterMotor), not the real one:
// only canControl; the host moves the player only while it is true.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
	public bool canControl = true;
}
