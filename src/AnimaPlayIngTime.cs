/*
 * Advances the Button01 clip's time each frame by RealTime.deltaTime.
 */
using UnityEngine;

public class AnimaPlayIngTime : MonoBehaviour
{
	public Animation anima;
	void Start()
	{
	}
	void Update()
	{
		anima["Button01"].time += RealTime.deltaTime;
	}
}
