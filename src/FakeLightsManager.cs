/*
 * Every secToChange seconds of level time, each listed material gets a texture picked at random
 * from lightsTextures.
 */
using UnityEngine;

public class FakeLightsManager : MonoBehaviour {
	public Material[] lightsMaterials;
	public Texture[] lightsTextures;

	public float secToChange = 1.0f;
	private float timer;

	void Start()
	{
		timer = secToChange;
	}
	void Update()
	{
		if(Time.timeSinceLevelLoad > timer)
		{
			// Adding to the timer instead of resetting it keeps the changes on a fixed schedule.
			timer += secToChange;
			for(int i=0;i < lightsMaterials.Length;i++)
			{
				lightsMaterials[i].mainTexture = lightsTextures[Random.Range(0, lightsTextures.Length)];
			}


		}

	}

}
