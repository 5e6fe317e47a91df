/*
 * Drives an enemy that waits, wanders, charges and shoots, using a physics body and particle
 * effects. Start picks a target object, stops every effect, and sets shot timing, burst length and
 * push force from the shared difficulty value. Each Update then takes one of three branches on the
 * osuma and kulkee flags. After a hit it spends a recovery period. When idle with a target, it
 * raycasts toward that target and starts charging on a hit; with no target it wanders using random
 * turns. While charging it steers at the target, runs drilling effects within 4 units, and fires
 * bursts whenever its forward ray meets a target collider.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyMoveMenu : MonoBehaviour
{
	public GameObject target;

	public GameObject target2;

	public ParticleSystem gun1;

	public ParticleSystem gun2;

	public ParticleSystem liekki1;

	public ParticleSystem liekki2;

	public GameObject valo;

	public AudioSource aaniLahde;

	public float aika;

	public float aseAika;

	private float aika1;

	private float aika2;

	public float rayAika;

	public float updateAika;

	public bool kulkee;

	public ParticleSystem sade;

	public ParticleSystem kipinat;

	public AudioSource laserAani;

	public bool poraa;

	public bool osuma;

	public float osumaAika;

	public int sarja_lkm;

	public int sarja_count;

	public int emitLkm;

	public float tyontoVoima;

	public Tormays tormays_script;

	public Yhteisalue yhteisalue;

	public GameObject centerOfMass;

	public Quaternion to;

	public Quaternion from;

	public float k;

	public Vector3 targetArvottu;

	public float startAika;

	private RaycastHit hitInfo;

	public virtual void Start()
	{
		to = default(Quaternion);
		from = default(Quaternion);
		from = transform.rotation;
		to = transform.rotation;
		k = 2f;
		targetArvottu = new Vector3(0f, 0f, 0f);
		GameObject yhteisalueObj = GameObject.Find("Yhteisalue(Clone)");
		if (yhteisalueObj != null)
		{
			yhteisalue = (Yhteisalue)yhteisalueObj.GetComponent(typeof(Yhteisalue));
		}
		// Falls back to an object named "CoM" when no "carTarget" exists.
		target = GameObject.Find("carTarget");
		if (target == null)
		{
			target = GameObject.Find("CoM");
		}
		target2 = GameObject.Find("AutoTarget");
		// These named objects always aim at "AutoTarget", replacing the earlier choice even when
		// that lookup found nothing.
		if (gameObject.name == "gun TBS 001C_uusi" || gameObject.name == "enemy" || gameObject.name == "enemy_red" || gameObject.name == "probe" || gameObject.name == "probe_ball")
		{
			target = target2;
		}
		aika = 0f;
		osumaAika = 0f;
		rayAika = 0f;
		updateAika = 0f;
		// A zero count becomes 1, so each shot emits at least one particle.
		if (emitLkm == 0)
		{
			emitLkm = 1;
		}
		osuma = false;
		if (gun1 != null)
		{
			gun1.Stop();
		}
		if (gun2 != null)
		{
			gun2.Stop();
		}
		// Clearing the forward push keeps the enemy still until charging sets it to tyontoVoima.
		if (constantForce != null)
		{
			Vector3 force = constantForce.relativeForce;
			force.z = 0f;
			constantForce.relativeForce = force;
		}
		if (sade != null)
		{
			sade.Stop();
		}
		if (kipinat != null)
		{
			kipinat.Stop();
			if (kipinat.light != null)
			{
				kipinat.light.active = false;
			}
		}
		if (laserAani != null)
		{
			if (yhteisalue != null)
			{
				laserAani.volume = yhteisalue.fx_volume;
			}
			laserAani.Stop();
		}
		poraa = false;
		kulkee = false;
		if (aaniLahde != null && yhteisalue != null)
		{
			aaniLahde.volume = yhteisalue.fx_volume;
		}
		// For example, difficulty 1 gives a 1.5 to 2.5 s pause between bursts and a push of 130. A
		// positive sarja_lkm becomes 3, while a zero sarja_lkm stays 0, which means single shots.
		if (yhteisalue != null)
		{
			if (yhteisalue.difficulty == 0)
			{
				aika1 = 2f;
				aika2 = 3f;
				if (sarja_lkm > 0)
				{
					sarja_lkm = 2;
				}
				tyontoVoima = 90f;
			}
			else if (yhteisalue.difficulty == 1)
			{
				aika1 = 1.5f;
				aika2 = 2.5f;
				if (sarja_lkm > 0)
				{
					sarja_lkm = 3;
				}
				tyontoVoima = 130f;
			}
			else
			{
				aika1 = 1f;
				aika2 = 1.6f;
				if (sarja_lkm > 0)
				{
					sarja_lkm = 4;
				}
				tyontoVoima = 200f;
			}
		}
		else
		{
			aika1 = 1f;
			aika2 = 2f;
			if (sarja_lkm > 0)
			{
				sarja_lkm = 2;
			}
			tyontoVoima = 150f;
			Debug.Log("enemyMove Start yhteisalue = null !!!!");
		}
		// The first shot waits a random time within the same range used between bursts.
		aseAika = UnityEngine.Random.Range(aika1, aika2);
		tormays_script = (Tormays)GetComponent(typeof(Tormays));
		if (centerOfMass != null && gameObject.rigidbody != null)
		{
			gameObject.rigidbody.centerOfMass = centerOfMass.transform.localPosition;
		}
		// A random delay of up to 1.5 s staggers when each enemy's engine sound starts.
		startAika = UnityEngine.Random.Range(0f, 1.5f);
	}

	public virtual void hiljenna()
	{
		if (aaniLahde != null)
		{
			aaniLahde.Pause();
		}
		if (laserAani != null)
		{
			laserAani.Pause();
		}
	}

	public virtual void palautaAanet()
	{
		if (aaniLahde != null)
		{
			aaniLahde.Play();
		}
		if (laserAani != null)
		{
			laserAani.Pause();
		}
	}

	public virtual void Update()
	{
		updateAika += Time.deltaTime;
		rayAika += Time.deltaTime;
		aika += Time.deltaTime;
		if (osuma)
			osumaAika += Time.deltaTime;
		// Once startAika has passed, the engine sound follows fx_volume every frame and restarts
		// whenever it stops.
		if (!(aika <= startAika) && aaniLahde != null)
		{
			if (yhteisalue != null)
			{
				aaniLahde.volume = yhteisalue.fx_volume;
			}
			if (!aaniLahde.isPlaying)
			{
				aaniLahde.Play();
			}
		}
		if (kulkee)
		{
			if (target != null)
			{
				transform.LookAt(target.transform);
				if (gun1 != null)
				{
					gun1.transform.LookAt(target.transform);
				}
				if (gun2 != null)
				{
					gun2.transform.LookAt(target.transform);
				}
			}
			// Speed cap and push grow with difficulty, e.g. difficulty 2 gives a cap of 15 and 70
			// acceleration; without yhteisalue the settings' default difficulty 1 is used.
			int difficulty = yhteisalue != null ? yhteisalue.difficulty : 1;
			if (rigidbody != null && !(rigidbody.velocity.magnitude >= 5f + 5f * difficulty))
			{
				// ForceMode.Acceleration ignores mass, so all enemies at one difficulty speed up
				// alike.
				rigidbody.AddRelativeForce(0f, 0f, 30f + 20f * difficulty, ForceMode.Acceleration);
			}
		}
		// Cleared every frame, so it never holds more than one frame's time.
		updateAika = 0f;
		// Recovery ends once osumaAika exceeds 4 s. Setting sarja_count to sarja_lkm makes the
		// first shot after recovery close its burst and start a long pause.
		if (osuma)
		{
			sarja_count = sarja_lkm;
			if (!(osumaAika <= 4f))
			{
				osumaAika = 0f;
				osuma = false;
			}
			if (constantForce != null)
			{
				Vector3 force = constantForce.relativeForce;
				force.z = 0f;
				constantForce.relativeForce = force;
			}
			kulkee = false;
			if (gun1 != null)
			{
				gun1.Stop();
			}
			if (gun2 != null)
			{
				gun2.Stop();
			}
		}
		else if (!kulkee)
		{
			if (gun1 != null)
			{
				gun1.Stop();
			}
			if (gun2 != null)
			{
				gun2.Stop();
			}
			if (target != null)
			{
				// The line-of-sight test runs at most every 0.5 s.
				if (!(rayAika <= 0.5f))
				{
					rayAika = 0f;
					transform.LookAt(target.transform);
					// Only the first collider along the ray counts, so anything between the enemy
					// and the listed target colliders stops the charge from starting.
					if (Physics.Raycast(gameObject.transform.position, target.transform.position - gameObject.transform.position, out hitInfo) && (hitInfo.collider.name == "Collider_trigger_katto" || hitInfo.collider.name == "Collider Base" || hitInfo.collider.name == "Collider Top" || hitInfo.collider.name == "Collider_trigger_oikea" || hitInfo.collider.name == "Collider_trigger_vasen" || hitInfo.collider.name == "Collider_trigger_etuoikea" || hitInfo.collider.name == "Collider_trigger_etuvasen" || hitInfo.collider.name == "Collider_trigger2"))
					{
						kulkee = true;
						if (constantForce != null && rigidbody != null)
						{
							// An immediate 10 unit velocity kick, followed by the steady
							// difficulty-based push.
							rigidbody.AddRelativeForce(0f, 0f, 10f, ForceMode.VelocityChange);
							Vector3 force = constantForce.relativeForce;
							force.z = tyontoVoima;
							constantForce.relativeForce = force;
						}
						if (aaniLahde != null)
						{
							if (yhteisalue != null)
							{
								aaniLahde.volume = yhteisalue.fx_volume;
							}
							aaniLahde.Play();
						}
					}
				}
			}
			else
			{
				Vector3 force = constantForce.relativeForce;
				force.z = 90f;
				constantForce.relativeForce = force;
				RaycastHit sweepHit;
				// A new random heading is chosen only after the previous turn has finished (k at
				// least 1). It is chosen when something lies within 2 units ahead, or when the
				// enemy is within 1 unit of targetArvottu. Start sets k to 2, so the first check
				// is free to turn.
				if ((rigidbody.SweepTest(transform.forward, out sweepHit, 2f) || !(Vector3.Distance(transform.position, targetArvottu) >= 1f)) && !(k < 1f))
				{
					to = Quaternion.EulerAngles(0f, UnityEngine.Random.Range(0f, 360f), 0f);
					from = transform.rotation;
					k = 0f;
				}
				// k rises from 0 to 1 over one second. Clamping it at 1 makes the slerp end
				// exactly on the chosen heading.
				if (!(k < 0f) && !(k >= 1f))
				{
					k += Time.deltaTime;
					if (k > 1f)
					{
						k = 1f;
					}
					transform.rotation = Quaternion.Slerp(from, to, k);
				}
			}
		}
		else
		{
			// The poraa flag makes effects start and stop only on a state change, not on every
			// frame.
			if (Vector3.Distance(target.transform.position, transform.position) >= 4f)
			{
				if (poraa)
				{
					if (sade != null)
					{
						sade.Stop();
					}
					if (kipinat != null)
					{
						kipinat.Stop();
						if (kipinat.light != null)
						{
							kipinat.light.active = false;
						}
					}
					if (laserAani != null)
					{
						laserAani.Stop();
					}
					poraa = false;
				}
			}
			else
			{
				if (!poraa)
				{
					poraa = true;
					if (sade != null)
					{
						sade.Play();
					}
					if (kipinat != null)
					{
						kipinat.Play();
						if (kipinat.light != null)
						{
							kipinat.light.active = true;
						}
					}
					if (laserAani != null)
					{
						if (yhteisalue != null)
						{
							laserAani.volume = yhteisalue.fx_volume;
						}
						laserAani.Play();
					}
				}
				// Sent every frame while the enemy is within 4 units of the target.
				target.SendMessageUpwards("damageVisuals", 0f, SendMessageOptions.DontRequireReceiver);
			}
			// Guns stay off until the wait aseAika has passed since the last shot.
			if (aika <= aseAika)
			{
				if (gun1 != null)
				{
					gun1.Stop();
				}
				if (gun2 != null)
				{
					gun2.Stop();
				}
				return;
			}
			if (Physics.Raycast(gameObject.transform.position, gameObject.transform.forward, out hitInfo) && (hitInfo.collider.name == "Collider_trigger_katto" || hitInfo.collider.name == "Collider Base" || hitInfo.collider.name == "Collider Top" || hitInfo.collider.name == "Collider_trigger_oikea" || hitInfo.collider.name == "Collider_trigger_vasen" || hitInfo.collider.name == "Collider_trigger_etuoikea" || hitInfo.collider.name == "Collider_trigger_etuvasen" || hitInfo.collider.name == "Collider_trigger2"))
			{
				if (gun1 != null)
				{
					gun1.Emit(emitLkm);
					if (liekki1 != null)
					{
						liekki1.Play();
					}
					if (laserAani != null)
					{
						if (yhteisalue != null)
						{
							laserAani.volume = yhteisalue.fx_volume;
						}
						laserAani.Play();
					}
					if (valo != null)
					{
						// The flash follows the enemy and is removed after 1 s.
						GameObject flash = (GameObject)Instantiate(valo, transform.position, transform.rotation);
						flash.transform.parent = transform;
						Destroy(flash, 1f);
					}
				}
				if (gun2 != null)
				{
					gun2.Emit(emitLkm);
				}
				if (liekki2 != null)
				{
					liekki2.Play();
				}
				aika = 0f;
				// With sarja_lkm 3, sarja_count goes 0→1→2→3 with 0.5 s gaps; the fourth shot
				// resets it and starts a random pause. A burst is therefore sarja_lkm+1 shots
				// long.
				if (sarja_count >= sarja_lkm)
				{
					aseAika = UnityEngine.Random.Range(aika1, aika2);
					sarja_count = 0;
				}
				else
				{
					aseAika = 0.5f;
					sarja_count++;
				}
			}
		}
	}
}
