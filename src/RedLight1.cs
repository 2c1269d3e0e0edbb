/*
 * Cycles a signal's lens flares on a 20-second loop driven by Time.deltaTime, while the three
 * Light components stay disabled from Start onward.
 */
using UnityEngine;

public class RedLight1 : MonoBehaviour
{

	public LensFlare RedFlareA;
	public LensFlare YellowFlareA;
	public LensFlare GreenFlareA;

	public Light RedLightA;
	public Light YellowLightA;
	public Light GreenLightA;
	float FlashTimer;

	void Start ()
	{
		RedLightA.enabled = false;
		YellowLightA.enabled = false;
		GreenLightA.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Between 5 and 8 seconds no branch matches, so red stays lit. For example, red still
		// shows at 6.2, green at 12 and yellow at 18.
		FlashTimer = FlashTimer + Time.deltaTime;

		if (FlashTimer <= 5) {
			RedFlareA.brightness = 1; 
			YellowFlareA.brightness = 0;
			GreenFlareA.brightness = 0;
		} else if (FlashTimer > 20) {
			// This test comes before the 17-second test so that values above 20 restart the loop
			// instead of staying yellow.
			FlashTimer = 0;
		} else if (FlashTimer > 17) {
			RedFlareA.brightness = 0; 
			YellowFlareA.brightness = 1;
			GreenFlareA.brightness = 0;
		
		} else if (FlashTimer > 8) {
			RedFlareA.brightness = 0; 
			YellowFlareA.brightness = 0;
			GreenFlareA.brightness = 1;
		}

	
	}
}
