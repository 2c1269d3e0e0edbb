/*
 * Blinks the assigned lens flare on a two-second cycle: off for the first second, on for the next,
 * then the timer restarts.
 */
using UnityEngine;

public class FlashingLights : MonoBehaviour
    {
    public LensFlare flare;

    float FlashTimer;

    void Start()
        {
        }

    void Update()
        {
        FlashTimer += Time.deltaTime;

        if (FlashTimer <= 1)
            {
            flare.brightness = 0.0f;
            }
        else if (FlashTimer > 2)
            {
            FlashTimer = 0.0f;
            }
        else if (FlashTimer > 1)
            {
            flare.brightness = 1.0f;
            }
        }
    }
