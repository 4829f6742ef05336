/*
 * Holds editor-assigned gem and power-up object references and zeroes the special-gem counter at
 * start.
 */
using UnityEngine;

public class gemObject : MonoBehaviour
{
	public GameObject gem1;

	public GameObject gem2;

	public GameObject shield;

	public GameObject magnet;

	public GameObject shiledOutLook;

	public GameObject flyRocket;

	private void Start()
	{
		PowerupScriptCS.SpecialGems = 0;
	}
}
