using UnityEngine;

/// <summary>
/// The chair thrown in a chair attack: it flies at the opponent with the camera on it, and lies
/// idle again once it has landed.
/// </summary>
public class ChairController : MonoBehaviour
{
	public static ChairController _instance;
	public bool focusWeapon;
	public bool isChairIdle = true;
	public float throwForce = 10;

	void Awake()
	{
		_instance = this;
	}

	public void ThrowChair_sec()
	{
		isChairIdle = false;
		focusWeapon = true;
		CameraScript.instance.AssignGameobject(transform);
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().AddForce(transform.forward * throwForce, ForceMode.Impulse);
		GetComponent<PickItemManager>().StartClamping();
		Invoke("chairLanded", 2);
	}

	public void AddMoreForce()
	{
		GetComponent<Rigidbody>().AddForce(transform.forward * throwForce, ForceMode.Impulse);
	}

	void chairLanded()
	{
		focusWeapon = false;
		isChairIdle = true;
	}
}
