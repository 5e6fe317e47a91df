/*
 * Lays out two gauges and their needles mirrored around the centre from the screen width, gives
 * them one shared scale and switches both lights off at startup. Each frame, a light blinks while
 * its needle's z-angle is in a set band and is forced off otherwise. Start resets the timers that
 * Update relies on.
 */
using System;
using UnityEngine;

[Serializable]
public class mittari : MonoBehaviour
{
	public Transform mittari1;
	public Transform mittari2;
	public Transform viisari1;
	public Transform viisari2;
	public Light valo1;
	public Light valo2;
	public float aika;
	public float aika2;

	public virtual void Start()
	{
		// The offset grows with screen width: at 1920 pixels it is 1920*0.25/480 = 1.0, so gauge
		// one goes to x 1.2 and gauge two to x -1.2.
		float leveysOsa = Screen.width * 0.25f / 480f;
		float perusVali = 0.2f;
		Vector3 localPosition = mittari1.localPosition;
		localPosition.x = leveysOsa + perusVali;
		mittari1.localPosition = localPosition;
		Vector3 mittari2Paikka = mittari2.localPosition;
		mittari2Paikka.x = -leveysOsa - perusVali;
		mittari2.localPosition = mittari2Paikka;
		Vector3 viisari1Paikka = viisari1.localPosition;
		viisari1Paikka.x = leveysOsa + perusVali;
		viisari1.localPosition = viisari1Paikka;
		Vector3 viisari2Paikka = viisari2.localPosition;
		viisari2Paikka.x = -leveysOsa - perusVali;
		viisari2.localPosition = viisari2Paikka;
		float koko = 0.022f;
		Vector3 skaala = new Vector3(koko, koko, koko);
		mittari1.localScale = skaala;
		mittari2.localScale = skaala;
		viisari1.localScale = skaala;
		viisari2.localScale = skaala;
		if (valo1 != null)
		{
			valo1.gameObject.SetActive(false);
		}
		if (valo2 != null)
		{
			valo2.gameObject.SetActive(false);
		}
		aika = 0f;
		aika2 = 0f;
	}

	public virtual void Update()
	{
		// Both timers accumulate seconds every frame, even while their light is forced off.
		aika += Time.deltaTime;
		aika2 += Time.deltaTime;
		if (viisari1.localEulerAngles.z > 30f && viisari1.localEulerAngles.z < 60f)
		{
			// Once more than one second has built up, the timer restarts and the light flips, so
			// it is on for about a second, then off for about a second.
			if (!(aika <= 1f))
			{
				aika = 0f;
				if (!valo1.gameObject.activeSelf)
				{
					valo1.gameObject.SetActive(true);
				}
				else
				{
					valo1.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			// Leaving the band switches the light off at once without resetting aika, so on
			// re-entry the first flip can come immediately.
			valo1.gameObject.SetActive(false);
		}
		// The second light has its own timer, so both blink when both needles are in range.
		if (viisari2.localEulerAngles.z < -30f || (viisari2.localEulerAngles.z > 60f && viisari2.localEulerAngles.z < 335f))
		{
			if (!(aika2 <= 1f))
			{
				aika2 = 0f;
				if (!valo2.gameObject.activeSelf)
				{
					valo2.gameObject.SetActive(true);
				}
				else
				{
					valo2.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			valo2.gameObject.SetActive(false);
		}
	}
}
