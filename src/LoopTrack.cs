/*
 * Scrolls Objects left every frame and sends any of the first eight entries that reaches world x
 * -400.292 back to x 882.4983, giving an endless strip. Each Update iteration checks all eight, so
 * Objects must hold at least eight entries or indexing throws.
 */
using UnityEngine;

public class LoopTrack : MonoBehaviour {
	
	public Transform[] Objects;
	public int Limit;
	private float[] Startpos=new float[6];
	private float[] Posz=new float[6];
	
	// Use this for initialization
	void Start () 
	{
		for(int i=0;i<Objects.Length;i++)
		{
		}
	}
	void Changepos()
	{
	}
	// Update is called once per frame
	void Update ()
	{
		for(int i=0;i<Objects.Length;i++)
		{
			if(Objects[0].transform.position.x<=-400.292f)
			{
				// The check reads world x but writes localPosition, copying world y and z into it;
				// the two spaces agree only when the parent is at the origin and is unrotated and
				// unscaled.
				Objects[0].transform.localPosition=new Vector3(882.4983f,Objects[0].transform.position.y,Objects[0].transform.position.z);
			}
			
			if(Objects[1].transform.position.x<=-400.292f)
			{
				Objects[1].transform.localPosition=new Vector3(882.4983f,Objects[1].transform.position.y,Objects[1].transform.position.z);
			}
			
			if(Objects[2].transform.position.x<=-400.292f)
			{
				Objects[2].transform.localPosition=new Vector3(882.4983f,Objects[2].transform.position.y,Objects[2].transform.position.z);
			}
			
			if(Objects[3].transform.position.x<=-400.292f)
			{
				Objects[3].transform.localPosition=new Vector3(882.4983f,Objects[3].transform.position.y,Objects[3].transform.position.z);
			}
			
			if(Objects[4].transform.position.x<=-400.292f)
			{
				Objects[4].transform.localPosition=new Vector3(882.4983f,Objects[4].transform.position.y,Objects[4].transform.position.z);
			}
			
			if(Objects[5].transform.position.x<=-400.292f)
			{
				Objects[5].transform.localPosition=new Vector3(882.4983f,Objects[5].transform.position.y,Objects[5].transform.position.z);
			}
			
			if(Objects[6].transform.position.x<=-400.292f)
			{
				Objects[6].transform.localPosition=new Vector3(882.4983f,Objects[6].transform.position.y,Objects[6].transform.position.z);
			}
			if(Objects[7].transform.position.x<=-400.292f)
			{
				Objects[7].transform.localPosition=new Vector3(882.4983f,Objects[7].transform.position.y,Objects[7].transform.position.z);
			}
			// Translate moves in local space by 0.5 units per call, per frame rather than per
			// second, so scroll speed follows frame rate.
			Objects[i].transform.Translate(-0.5f,0,0);
		}
	}
}
