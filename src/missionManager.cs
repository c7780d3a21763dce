using UnityEngine;

public class missionManager : MonoBehaviour {
	public static bool win;

	// A mission starts not won.
	void Start () {
		win = false;
	}
}
