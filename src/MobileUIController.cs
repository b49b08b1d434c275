/*
 * Turns on-screen buttons and device tilt into steering, throttle and brake values that other code
 * reads from uiSteering, uiThrottle and uiBrakes. On enable and disable, setControlButtons reads
 * the saved control type, auto-acceleration and pedal settings and shows the matching buttons.
 * Each frame, Update steers either from the buttons or from the accelerometer, lets braking cancel
 * throttle, and brings the fire button back after a cooldown while the race runs. fireButton fires
 * the player car's projectile, hides the button and restarts that cooldown.
 */
using System;
using UnityEngine;
using RacingGameKit;

public class MobileUIController : CustomUnitySingleton<MobileUIController>
{
	public IsPressedButton leftButton;
	public IsPressedButton rightButton;
	public IsPressedButton rightButtonRight;
	public IsPressedButton accButton;
	public IsPressedButton accButtonInvis;
	public IsPressedButton brakeButtonRight;
	public IsPressedButton brakeButtonRight2;
	public IsPressedButton brakeButtonLeft;
	public IsPressedButton brakeButtonInvis;
	public IsPressedButton brakeButtonAllInvis;
	public GameObject fireButtonHide;
	/// <summary>
	/// Cooldown in seconds after firing before the fire button is shown again, measured from
	/// startTime.
	/// </summary>
	private float time = 1.0f;
	private float startTime;
	private bool autoAcc = false;
	private bool showPedals;
	/// <summary>
	/// True means button steering and false means tilt steering; Update uses the value cached at
	/// the last enable or disable, not the live setting.
	/// </summary>
	private bool controlType = true;
	public float uiSteering;
	public bool uiThrottle;
	public bool uiBrakes;
	/// <summary>
	/// Maps the absolute sideways tilt to a steering amount before sensitivity scaling and sign are
	/// applied.
	/// </summary>
	public AnimationCurve SteeringCurve;

	private void OnEnable () {
		setControlButtons ();
		// The fire button starts hidden, and Update shows it once the cooldown has passed and the
		// race is running.
		fireButtonHide.SetActive(false);
	}

	private void OnDisable () {
		setControlButtons ();
	}

	private void deActivateallControls () {
		leftButton.gameObject.SetActive (false);
		rightButton.gameObject.SetActive (false);
		rightButtonRight.gameObject.SetActive (false);
		accButton.gameObject.SetActive (false);
		accButtonInvis.gameObject.SetActive (false);
		brakeButtonRight.gameObject.SetActive (false);
		brakeButtonRight2.gameObject.SetActive (false);
		brakeButtonLeft.gameObject.SetActive (false);
		brakeButtonInvis.gameObject.SetActive (false);
		brakeButtonAllInvis.gameObject.SetActive (false);
	}

	private void setControlButtons () {
		// Everything is switched off first so only one layout stays visible; button steering
		// ignores showPedals, while tilt steering has one branch for each of its four pedal and
		// auto-acceleration combinations.
		deActivateallControls ();
		controlType = DataManager.Instance.persistentObject.controlType;
		autoAcc = DataManager.Instance.persistentObject.autoAcceleration;
		showPedals = DataManager.Instance.persistentObject.showPedals;
		if (controlType && !autoAcc) {
			leftButton.gameObject.SetActive (true);
			rightButton.gameObject.SetActive (true);
			accButton.gameObject.SetActive (true);
			brakeButtonRight.gameObject.SetActive (true);
		}
		if (controlType && autoAcc) {
			leftButton.gameObject.SetActive (true);
			rightButtonRight.gameObject.SetActive (true);
			brakeButtonRight2.gameObject.SetActive (true);
		}
		if (!controlType && autoAcc && showPedals) {
			brakeButtonRight2.gameObject.SetActive (true);
		}
		if (!controlType && !autoAcc && showPedals) {
			accButton.gameObject.SetActive (true);
			brakeButtonLeft.gameObject.SetActive (true);
		}
		if (!controlType && autoAcc && !showPedals) {
			brakeButtonAllInvis.gameObject.SetActive (true);
		}
		if (!controlType && !autoAcc && !showPedals) {
			accButtonInvis.gameObject.SetActive (true);
			brakeButtonInvis.gameObject.SetActive (true);
		}
	}
	void Update () 
	{
		// Left gives -1 and right gives +1, so holding both cancels out to 0.
		if (controlType) {
			float left = 0f;
			float right = 0f;
			if(leftButton.isPressed)
			{
				left = -1;
			}
			else
			{
				left = 0;
			}
			if(rightButton.isPressed || rightButtonRight.isPressed)
			{
				right = 1;
			}
			else
			{
				right = 0;
			}
			uiSteering = left + right;
		} else {
			uiSteering = AccelerometerSteering();
		}

		// Any of the five brake buttons counts, whichever layout is showing.
		bool braking = brakeButtonRight.isPressed || brakeButtonRight2.isPressed || brakeButtonLeft.isPressed || brakeButtonInvis.isPressed || brakeButtonAllInvis.isPressed;
		bool accButtons = accButton.isPressed || accButtonInvis.isPressed;
		// Auto-acceleration is read live here, not from the cached flag; braking always wins, so
		// with auto-acceleration on and a brake held, uiThrottle is false and uiBrakes is true.
		if (accButtons || DataManager.Instance.persistentObject.autoAcceleration) {
			if (braking) {
				uiThrottle = false;
			} else {
				uiThrottle = true;
			}
		} else {
			uiThrottle = false;
		}
		if (braking) {
			uiBrakes = true;
		} else {
			uiBrakes = false;
		}

		if (Time.time > startTime + time && !fireButtonHide.activeSelf && Race_Manager.Instance.IsRaceStarted && !Race_Manager.Instance.IsRaceFinished) 
		{
			fireButtonHide.SetActive(true);
		}

		// Left Alt works as a keyboard shortcut, but only while the button is visible, so it keeps
		// the same cooldown.
		if (Input.GetKeyDown (KeyCode.LeftAlt) && fireButtonHide.activeSelf) 
		{
			fireButton();
		}
	}
	private float AccelerometerSteering()
	{
		// The curve only ever gets the tilt's magnitude, and the sign is put back afterwards; for
		// example, x = -0.3 with a curve value of 0.5 and sensitivity 0.5 gives 0.5 × 2 = 1.0,
		// which comes out as -1.
		if (Input.acceleration.x < 0)
		{
			float steering = - Mathf.Clamp(SteeringCurve.Evaluate(System.Math.Abs(Input.acceleration.x)) * (1 + 2 * DataManager.Instance.persistentObject.steerSensitivity), -1, 1);
			return steering;
		}
		else
		{
			float steering = Mathf.Clamp(SteeringCurve.Evaluate(System.Math.Abs(Input.acceleration.x)) * (1 + 2 * DataManager.Instance.persistentObject.steerSensitivity) , -1, 1);
			return steering;
		}
	}
	
	public void fireButton()
	{
		Race_Manager.Instance.PlayerCarObject.GetComponent<FireProjectile>().fire();
		// Restarting the cooldown here keeps the button from coming back until `time` seconds have
		// passed.
		startTime = Time.time;
		fireButtonHide.SetActive(false);
	}
   
}
