/*
 * When the roller animation ends, the roller flag and the wheel's touched flag are cleared and
 * parent is hidden.
 */
using UnityEngine;

public class RollerAnimController : MonoBehaviour {
	
	public GameObject parent;
	public GameObject wheel;
	public ParticleSystem coinsAdditionParticle;
	
	void atAnimEnd()
	{
		RollerOn.isRollerOn = false;
		wheel.GetComponent<rotate>().wheelTouched = false;
		parent.SetActive(false);
	}
}
