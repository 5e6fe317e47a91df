// Stand-in for the vehicle physics package (CarControl, CarSettings) that liikutaAutosIxberel
// drives. One simple model: the car moves along transform.forward; motor input accelerates it in
// the direction of gearInput, brake and handbrake slow it, steering turns it in proportion to speed.
using UnityEngine;

public class CarSettings : MonoBehaviour
{
	public string description;
	public bool hasABS;
	public bool hasTC;
	public bool hasESP;
	public int hasTractionModes;
	public int mainTractionAxle;
	public bool hasVariableStabilizer;
	public int mainStabilizerMode;
	public bool abs;
	public bool tc;
	public bool esp;
	public int tractionAxle;
	public int stabilizerMode;
	public float stabilizerFactor;
	public float espLevel;
	public bool bypassTC;
	public bool serviceMode;
}

public class CarControl : MonoBehaviour
{
	public float steerInput;
	public float motorInput;
	public float brakeInput;
	public float handbrakeInput;
	public int gearInput = 1;

	// Speed (m/s) up to which the motor gives its full acceleration; above it the acceleration falls
	// as motorPerformancePeak / speed.
	public float motorPerformancePeak = 5f;
	public float motorAcceleration = 10f;
	public float brakeDeceleration = 12f;
	public float handbrakeDeceleration = 8f;
	public float rollingResistance = 0.5f;
	public float airDrag = 0.005f;
	public float maxSteerAngle = 25f;
	public float wheelBase = 2.5f;

	void Update()
	{
		float dt = Time.deltaTime;
		Vector3 velocity = rigidbody.velocity;
		Vector3 forward = transform.forward;
		float speed = Vector3.Dot(velocity, forward);
		float vertical = (velocity - forward * speed).y;

		float motor = gearInput == 0 ? 0f : Mathf.Clamp01(motorInput) * Mathf.Sign(gearInput);
		float absSpeed = Mathf.Abs(speed);
		float performance = absSpeed > motorPerformancePeak ? motorPerformancePeak / absSpeed : 1f;
		speed += motor * motorAcceleration * performance * dt;

		float slowing = Mathf.Clamp01(brakeInput) * brakeDeceleration + Mathf.Clamp01(handbrakeInput) * handbrakeDeceleration
			+ rollingResistance + airDrag * speed * speed;
		speed = Mathf.MoveTowards(speed, 0f, slowing * dt);

		float steerAngle = Mathf.Clamp(steerInput, -1f, 1f) * maxSteerAngle;
		float yawRate = speed * Mathf.Tan(steerAngle * Mathf.Deg2Rad) / wheelBase * Mathf.Rad2Deg;
		transform.Rotate(0f, yawRate * dt, 0f);
		rigidbody.velocity = transform.forward * speed + Vector3.up * vertical;
	}
}
