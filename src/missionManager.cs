using UnityEngine;

public class missionManager : MonoBehaviour {
	public static bool win;
}
