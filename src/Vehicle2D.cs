using UnityEngine;

/// <summary>
/// The 2D bike: torque speeds it up once its wheels are released, the brake slows it, and it rolls
/// along x at its speed.
/// </summary>
public class Vehicle2D : MonoBehaviour {

	public float speed;

	// Speed gained per second at full torque.
	public float acceleration = 10f;

	// Speed lost per second on the brake.
	public float braking = 20f;

	private float torque;
	private bool wheelsReleased;

	public void SetTorque(float v) {
		torque = v;
	}

	public void ReleaseWheels() {
		wheelsReleased = true;
	}

	public void StepOnBrake() {
		speed -= braking * Time.deltaTime;
		if (speed < 0) {
			speed = 0;
		}
	}

	void Update () {
		if (wheelsReleased) {
			speed += torque * acceleration * Time.deltaTime;
		}
		transform.position = transform.position + new Vector3(speed * Time.deltaTime, 0, 0);
	}
}
