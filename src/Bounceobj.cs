/*
 * Keeps its Rigidbody2D kinematic and stores its start position. Startnow runs
 * RBike.obj.Addangularforce as a coroutine, then one second later restores the position and sends
 * Reset upward from the sibling Checktriggeraction object.
 */
using UnityEngine;

public class Bounceobj : MonoBehaviour {

	public float Heightvalue=5;
	private Rigidbody2D Myrigidbody;
	private Vector3 Initpos;
	GameObject Triggerobj;
	// Use this for initialization
	void Start () {
		if(GetComponent<Rigidbody2D>())
		{
			Myrigidbody=GetComponent<Rigidbody2D>();
			Myrigidbody.isKinematic=true;
		}
		// Requires a parent; this search includes the parent itself.
		if(transform.parent.GetComponentInChildren<Checktriggeraction>())
		{
			Triggerobj=transform.parent.GetComponentInChildren<Checktriggeraction>().gameObject;
		}
		Initpos=transform.position;
	}

	void Startnow()
	{
		if(RBike.obj)
		{
			StartCoroutine(	RBike.obj.Addangularforce());
		}
		Invoke("Resetpos",1);
	}


	void Resetpos()
	{
		transform.position=Initpos;
		if(Triggerobj)
		{
			Triggerobj.SendMessageUpwards("Reset",SendMessageOptions.DontRequireReceiver);
		}
	}
}
