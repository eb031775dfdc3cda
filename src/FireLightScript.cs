/*
 * Flickers fireLight by mapping Perlin noise, sampled at a random x and the current time, between
 * minIntensity and maxIntensity.
 */
using UnityEngine;

public class FireLightScript : MonoBehaviour {

	public Light fireLight;
	float random;
	public float minIntensity = 0.25f;
	public float maxIntensity = 0.5f;

	void Update()
	{
		random = Random.Range(0f,150f);
		
		float noise = Mathf.PerlinNoise(random,Time.time);
		fireLight.GetComponent<Light>().intensity = Mathf.Lerp(minIntensity,maxIntensity,noise);
	}
}
