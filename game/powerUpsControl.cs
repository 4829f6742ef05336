/*
 * Turns off this object's PowerupScriptCS at start and hides the meshes of its first two children,
 * then logs the object's name.
 */
using UnityEngine;

public class powerUpsControl : MonoBehaviour
{
	private int TimWhenPowerUpActive = 100;

	private void Start()
	{
		this.disableOnStart();
		Debug.Log(base.gameObject.name);
	}

	private void disableOnStart()
	{
		base.gameObject.GetComponent<PowerupScriptCS>().enabled = false;
		base.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
		base.gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
	}

	private void Update()
	{
	}
}
