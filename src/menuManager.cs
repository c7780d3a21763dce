/*
 * Awake marks its object kept, so later scene loads leave this menu manager alive.
 */
using UnityEngine;

public class menuManager : MonoBehaviour {
	public int currentSelectedMission;
	public bool spawned;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
