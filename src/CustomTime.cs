using UnityEngine;

/// <summary>
/// A clock of its own: each Update adds the frame's time while it runs; Pause and Resume stop
/// and restart it.
/// </summary>
public class CustomTime
{
	bool running;

	public float time { get; private set; }

	public CustomTime(bool running)
	{
		this.running = running;
	}

	public void Update()
	{
		if (running)
		{
			time += Time.deltaTime;
		}
	}

	public void Pause()
	{
		running = false;
	}

	public void Resume()
	{
		running = true;
	}
}
