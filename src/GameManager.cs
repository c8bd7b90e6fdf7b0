/*
 * Holds one shared static flag, isvideos, which stays false until it is assigned.
 */
using UnityEngine;
public class GameManager : MonoBehaviour {
	public static bool isvideos;
}
