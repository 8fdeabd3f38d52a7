// Stand-in for the runner gameplay's player (Controller): only its power-up timers, which count down.
using System;
using UnityEngine;

public class Controller : MonoBehaviour
{
	public static Controller instace;
	public float timeMagnet, timeJump, timeSprint, timeMultiply;

	void Start() { instace = this; }

	void Update()
	{
		timeMagnet = down(timeMagnet);
		timeJump = down(timeJump);
		timeSprint = down(timeSprint);
		timeMultiply = down(timeMultiply);
	}

	static float down(float t) => Math.Max(0f, t - Time.deltaTime);
}
