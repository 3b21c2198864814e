using UnityEngine;

public class ModelSpin : MonoBehaviour {
	Quaternion originalRotation;		// used for storing the very first rotation of the object

	public float rotationRate = 0.2f;	// a multiplier for turning touch movement into object rotation speed
	float rotationDampening = 0.95f;	// speed multiplier that happens each final update to slow down the ship from spinning
	Vector2 lastTouchPos;				// storage to track the position of the last touch
	int staticTouchCount = 0;			// a way to track how many times the touch doesn't change to see if the player has actually "released" their finger for a spin boost

	float rotationSpeedX = 0;			// used for tracking the rate of rotation throughout the touch period.  not quite touch velocity, since I'm going to use a multiplier to slow down full-speed rotation
	float rotationSpeedY = 0;
	bool touchSpinActive = false;		// whether or not we're spinning from the touch code

	void Start () {
		originalRotation = transform.rotation;
	}

	void Update () {
		if (Input.touchCount == 1) {	// only spin if we're touching with one finger
			Touch touch = Input.touches[0];	// get the first touch, to read the deltaPosition

			touchSpinActive = true;		// any touch activates the active touch status, but if we go longer than 2 frames with the touch, the active state will turn off (by timing out "touches" with no movement and finally by phase == ENDED)
			
			// is this a touch that is moving?
			if (touch.phase == TouchPhase.Moved) {
				staticTouchCount = 0;	// reset the static touch count, we're moving

				// find the delta of the touch position
				rotationSpeedX = ((touch.position.x - lastTouchPos.x) * rotationRate);
				// The per-frame finger delta becomes the spin speed, so a fast swipe leaves
				// momentum that keeps turning after release.
				rotationSpeedY = ((touch.position.y - lastTouchPos.y) * rotationRate);

				// move the last touch position to the new position			
				lastTouchPos.x = touch.position.x;
				lastTouchPos.y = touch.position.y;
				
			} else if (touch.phase == TouchPhase.Began) {

				// Resetting here keeps the first Moved delta from measuring against a previous
				// touch.
				lastTouchPos.x = touch.position.x;
				lastTouchPos.y = touch.position.y;

			} else if (touch.phase == TouchPhase.Stationary) {	// -- THIS PART, and the last elseif shut off the touch-spin if we're not moving the touch

				staticTouchCount++;		// start tracking how long we're stationary for

				// 2 frames of a stationary touch, that means the player's finger is staying still before lifting.. turn off the "active" status because we only want it on with moving touches
				if (staticTouchCount > 1) {
					touchSpinActive = false;
				}

			} else if (touch.phase == TouchPhase.Ended && staticTouchCount > 0) {
				// shut off the touch-spin state and its speed, so a later touch doesn't spin it again
				staticTouchCount = 0;
				// A release right after movement leaves the spin running to coast down.
				touchSpinActive = false;
				rotationSpeedX = 0;
				rotationSpeedY = 0;
			}
		}

		// spin the model based on the touch
		if (touchSpinActive) {
			
			// Screen X motion turns about the world Y axis and screen Y about world X, so swipes
			// spin the model around fixed world axes.
			transform.Rotate(rotationSpeedY, rotationSpeedX, 0, Space.World);
			
			// slow down the rotation
			rotationSpeedX *= rotationDampening;
			rotationSpeedY *= rotationDampening;

			// whenever the rotation gets tiny, we should end the touch spin
			if (rotationSpeedX*rotationSpeedX < 0.05 && rotationSpeedY*rotationSpeedY < 0.05) {
				touchSpinActive = false;
			}

		}
		
	}
}
