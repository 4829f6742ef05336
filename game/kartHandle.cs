/*
 * Sets an Animator's isUp flag from this object's x position relative to the object named Player,
 * which is found once at start.
 */
using UnityEngine;

public class kartHandle : MonoBehaviour
{
	private Transform tPlayer;

	private Animator anim;

	public GameObject animatorObject;

	public float distance;

	private float distanceBackAnimation;

	private void Start()
	{
		this.tPlayer = GameObject.Find("Player").transform;
		this.anim = this.animatorObject.GetComponent<Animator>();
	}

	private void Update()
	{
		// distanceBackAnimation stays 0, so an x below the player's clears isUp, one less than
		// distance beyond it sets isUp, and anything farther leaves the flag as it is.
		if (base.transform.position.x < this.tPlayer.position.x + this.distanceBackAnimation)
		{
			this.anim.SetBool("isUp", false);
		}
		else if (base.transform.position.x < this.tPlayer.position.x + this.distance)
		{
			this.anim.SetBool("isUp", true);
		}
	}
}
