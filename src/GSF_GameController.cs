/*
 * A static TimeOver flag; a test sets it and then clears it.
 */
using UnityEngine;

public class GSF_GameController : MonoBehaviour {
	public static bool TimeOver;
}
