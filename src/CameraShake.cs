/*
 * Jitters the transform around the local position it had when enabled while shake is positive,
 * counting shake down by decreaseFactor per second: shake 0.5 with factor 1 lasts about half a
 * second.
 */
using UnityEngine;
using System;

public class CameraShake : MonoBehaviour
{

	public Transform camTransform;

	public float shake;

	private Vector3 originalPos;

	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;

	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}

	void OnEnable()
	{
		originalPos = camTransform.localPosition;
	}

	void Update()
	{
		if (shake > 0)
		{
			camTransform.localPosition = originalPos + UnityEngine.Random.insideUnitSphere * shakeAmount;

			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
