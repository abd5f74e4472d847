/*
 * Moves two scenery objects along x as the main camera travels, using scenario1Trigger's distance
 * from the camera to place one object 91 units before or after the other. Start saves both start
 * positions, and ResetScenarios restores them, so Start has to run first. The static me field
 * exposes the instance.
 */
using UnityEngine;

public class ScenarioCamTrigger : MonoBehaviour {

	public GameObject scenario1, scenario2,scenario1Trigger,scenario2Trigger;

	public static ScenarioCamTrigger me;
	public Vector3 scen1StartPos,scen2StartPos;
	
	void Start  () {
		me=this;
		scen1StartPos=scenario1.transform.position;
		scen2StartPos=scenario2.transform.position;
		
		print("scen1StartPos"+scen1StartPos);
		print("scen2StartPos"+scen2StartPos);
		
	}
	
	float defference1,defference2;
	
	void Update () {
	
	defference1=scenario1Trigger.transform.position.x-Camera.main.transform.position .x;
	defference2=scenario2Trigger.transform.position.x-Camera.main.transform.position .x;
	
	// If the trigger is 40 units ahead of the camera, scenario2 goes 91 behind scenario1. At 10
	// ahead, it goes 91 in front. Between 20 and 30, neither object moves.
	if(defference1>30)
	{
	scenario2.transform.position=new Vector3(scenario1.transform.position.x-91,scenario2.transform.position.y,scenario2.transform.position.z);
	}
	// Past 100, scenario1 moves 91 behind scenario2 and takes scenario2's y and z.
	if(defference1>100)
	{
		scenario1.transform.position=new Vector3(scenario2.transform.position.x-91,scenario2.transform.position.y,scenario2.transform.position.z);
	}
	if(defference1<20)
	{
	scenario2.transform.position=new Vector3(scenario1.transform.position.x+91,scenario2.transform.position.y,scenario2.transform.position.z);
	}
	if(defference1<-60)
	{
		scenario1.transform.position=new Vector3(scenario2.transform.position.x+91,scenario2.transform.position.y,scenario2.transform.position.z);
	}
	}
	
	
	public void ResetScenarios()
	{
		scenario1.transform.position=scen1StartPos;
		scenario2.transform.position=scen2StartPos;
	}
	
	
	
}
