/*
 * Gives each Animation under this object a random looping clip from names, started at a random
 * point within its first 3 seconds, so crowd members do not move in step.
 */
using UnityEngine;

public class AudienceContrler : MonoBehaviour
{
	
    string[] names = new string[] {"Take 001", "SimpleMove", "Claping", "Strike", "LeftRightShaking", "LeftShaking", "RightHandShaknig" };
    // Use this for initialization
    void Start()
    {
        Animation[] animations = this.gameObject.GetComponentsInChildren<Animation>();
        foreach (Animation anim in animations)
        {
            string name = names[Random.Range(0, names.Length)];
            anim.wrapMode = WrapMode.Loop;
            anim.GetComponent<Animation>().CrossFade(name);
            anim[name].time = Random.Range(0.0f, 3.0f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
