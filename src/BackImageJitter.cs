/*
 * Every 0.1 seconds, replaces the material's texture offset and z rotation with small random
 * values, so the image jitters in place.
 */
using UnityEngine;

public class BackImageJitter : MonoBehaviour {

	float frameTimer;
	float frameDelay = 0.1f;

	Material mainMaterial;

	// Use this for initialization
	void Start () {
		mainMaterial = renderer.material;
	}
	
	// Update is called once per frame
	void Update () {
		frameTimer += Time.deltaTime;
		if (frameTimer >= frameDelay) {
			frameTimer = 0;

			float randX = Random.value * 0.005f;
			float randY = Random.value * 0.005f;

			mainMaterial.mainTextureOffset = new Vector2(randX,randY);
			// randX under 0.005 times 50 keeps the tilt below 0.25 degrees.
			transform.rotation = Quaternion.Euler(0, 0, randX*50);
		}
	}
}
