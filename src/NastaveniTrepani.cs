/*
 * Plays a camera shake once whenever silaTrepani is set to 1, 2 or 3; level 3 also fires the
 * Fisheye trigger.
 */
using UnityEngine;

public class NastaveniTrepani : MonoBehaviour {


	public int silaTrepani;
	public Animation anim;
	public Animator animator;


	// Update is called once per frame
	void Update () {

		if(silaTrepani != 0)
		{
			if(silaTrepani == 3)
			{
				anim.Play("Camera_Shake_3");
				animator.SetTrigger("Fisheye");
			}
			else if(silaTrepani == 2)
			{
				anim.Play("Camera_Shake_2");			
			}
			else if(silaTrepani == 1)
			{
				anim.Play("Camera_Shake_1");
			}

			// Resetting to zero makes each request play once; any other value is simply cleared.
			silaTrepani = 0;
		}
	
	}
}
