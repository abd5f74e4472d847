/*
 * Loops a tween forever, either rotating on axis between -80 and 80 or moving along moveaxis
 * between movefrom and moveto, with each iTween OnComplete callback starting the next leg.
 */
using UnityEngine;

public class RopeJarAnimScript : MonoBehaviour {

	/// <summary>
	/// Used directly as the iTween hash key, so it has to be a key iTween accepts, such as x, y or
	/// z.
	/// </summary>
	public string axis;
	public bool ismoveto;
	public string moveaxis;
	public float moveto, movetime,movefrom;
	public float time = 1f;
	
	void Start () {
		if(!ismoveto){
		// The rotation starts toward -80, and onComp1 and onComp2 then name each other as their
		// completion callbacks.
		iTween.RotateTo ((this.transform).gameObject,iTween.Hash (axis,-80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp1"));
		}else{
			iTween.MoveTo((this.transform).gameObject,iTween.Hash(moveaxis,movefrom,"time",movetime,"easeType","easeInOutQuad","OnComplete","onComp3"));
		}
	}
	
	void onComp1(){
		iTween.RotateTo ((this.transform).gameObject,iTween.Hash (axis,80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp2"));
	}
	
	void onComp2(){
		iTween.RotateTo ((this.transform).gameObject,iTween.Hash (axis,-80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp1"));
	}
	
	
	void onComp3(){
		iTween.MoveTo((this.transform).gameObject,iTween.Hash(moveaxis,movefrom,"time",movetime,"easeType","easeInOutQuad","OnComplete","onComp4"));
	}
	void onComp4(){
		iTween.MoveTo((this.transform).gameObject,iTween.Hash(moveaxis,moveto,"time",movetime,"easeType","easeInOutQuad","OnComplete","onComp3"));
	}
}
