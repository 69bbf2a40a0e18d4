/*
 * Each frame adds timeScale divided by deltaTime to accum and counts the frame; every
 * updateInterval seconds, all three counters reset.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	
	private float accum;
	private int frames;
	private float timeleft;

	void Start()
	{
		timeleft = updateInterval;
	}

	void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		++frames;

		if (timeleft <= 0.0d)
		{
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
