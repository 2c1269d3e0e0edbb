/*
 * Flashes the red and blue lights in a one-second loop, switching the six Light components on and
 * off from a timer advanced by Time.deltaTime.
 */
using UnityEngine;

public class Sirens : MonoBehaviour
{

	public Light Red1;
	public Light Red2;
	public Light Blue1;
	public Light Blue2;
	public Light Blue3;
	public Light Blue4;
	float FlashTimer;


	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each phase lasts a quarter second: both reds up to 0.25, then Blue1 and Blue4, then
		// Blue2 and Blue3, then all lights off until just past 1.
		FlashTimer = FlashTimer + Time.deltaTime;
		
		if (FlashTimer <= .25f) {
			Red1.enabled = true; 
			Red2.enabled = true;
			Blue1.enabled = false; 
			Blue2.enabled = false;
			Blue3.enabled = false; 
			Blue4.enabled = false;
		} else if (FlashTimer <= .5f) {
			Red1.enabled = false; 
			Red2.enabled = false;
			Blue1.enabled = true; 
			Blue2.enabled = false;
			Blue3.enabled = false; 
			Blue4.enabled = true;
		} else if (FlashTimer <= .75f) {
			Red1.enabled = false; 
			Red2.enabled = false;
			Blue1.enabled = false; 
			Blue2.enabled = true;
			Blue3.enabled = true; 
			Blue4.enabled = false;
			
		} else if (FlashTimer > 1) {
			// This test comes before the 0.75 test so that values above 1 restart the cycle. On
			// the frame that resets, the lights stay as they were.
			FlashTimer = 0;
		}else if (FlashTimer > .75f) {
			Red1.enabled = false; 
			Red2.enabled = false;
			Blue1.enabled = false; 
			Blue2.enabled = false;
			Blue3.enabled = false; 
			Blue4.enabled = false;
		}
	}
}
