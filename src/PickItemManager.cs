/*
 * Moves a pickup item in two modes. While clamping is on and the item has hit the ring collider,
 * it is driven straight down at 5 units per second with a solid collider. When clamping is off,
 * the body is made kinematic and the item is slid down by hand until a ray finds ground.
 * StartClamping opens a four-second window that StopClamping closes. Hitting an enemy collider
 * asks ChairController to run AddMoreForce half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PickItemManager : MonoBehaviour {

    public bool clamPosition;
    public bool isInPosition;
    public GameObject ringOrigin;
    public Vector3 positionToClamp;
    public Vector3 wallOfRing;

    private Rigidbody rb;
    private Vector3 velocity;
    private float x_velocity;
    private float z_velocity;

    private bool grounded;

    public float gravity;

    private BoxCollider boxCollider;

    // Use this for initialization
    void Start () {
        ringOrigin = GameObject.FindGameObjectWithTag("RingCenter");
        rb = GetComponent<Rigidbody>();
        boxCollider = GetComponent<BoxCollider>();
    }

	// Update is called once per frame
	void Update () {
        if (clamPosition && isInPosition)
        {
            // The clamp also ends early once the chair reports it is idle.
            if (ChairController._instance.isChairIdle)
            {
                clamPosition = false;
            }
            if (boxCollider.isTrigger)
            {
                boxCollider.isTrigger = false;
            }
            rb.velocity = new Vector3(0, -5, 0);
            Debug.Log("Velocity of the item = "+ rb.velocity);
        }

        if (!clamPosition)
        {
            ManageGrounded();
        }
    }

    void ManageGrounded()
    {
        // Kinematic, so that the physics engine stops moving the item while this method moves it
        // each frame.
        if (!rb.isKinematic)
        {
            rb.isKinematic = true;
        }
        RaycastHit hit;
        // It only falls while nothing lies within 10 units below; gravity is in units per second.
        if (!Physics.Raycast(transform.position, Vector3.down, out hit, 10))
        {
            transform.Translate(Vector3.down * Time.deltaTime * gravity);
        }
    }

    public void StartClamping()
    {
        clamPosition = true;
        // Each call schedules its own StopClamping, and an earlier pending call still fires at its
        // own time.
        Invoke("StopClamping", 4);
    }

    void StopClamping()
    {
        clamPosition = false;
        isInPosition = false;
        rb.useGravity = true;
    }

    private void OnCollisionEnter(Collision other)
    {
        Debug.Log("Pickup item collided with :  "+other.gameObject.name);
        // The ring contact counts only inside a clamp window, which is what lets the Update branch
        // take over.
        if (other.gameObject.tag == "RingCollider" && clamPosition)
        {

            isInPosition = true;

        }
        if (other.gameObject.tag == "EnemyCollider")
        {

            ChairController._instance.Invoke("AddMoreForce", 0.5f);
            Debug.Log("item Collided with enemy collider");

        }
    }

    private void OnTriggerEnter(Collider other)
    {
    }

    IEnumerator ResetForce()
    {
        rb.isKinematic = true;

        yield return new WaitForSeconds(0.5f);

        rb.isKinematic = false;
    }
}
