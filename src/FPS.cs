/*
 * Keeps a frame-rate figure in the public field fps, refreshed about four times a second, on an
 * object that survives scene loads.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
	private int frameCount;

	private float dt;
		
	public float fps;
		
	private float updateRate = 4.0f;  // 4 updates per sec.
	
	void Start() {
		DontDestroyOnLoad(gameObject);
	}
	
	void Update()
	{
		++frameCount;
		dt += Time.unscaledDeltaTime;
		if (dt > 1.0f / updateRate)
		{
			fps = frameCount / dt;
			frameCount = 0;
			dt -= 1.0f / updateRate;
		}
	}
}
