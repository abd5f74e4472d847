/*
 * Starts an endless ping-pong iTween on its own GameObject at scene start, moving or rotating it
 * along one axis. The axis name becomes the hash key, "x", "y" or "z", and the ease name is passed
 * as a string, so it must match an iTween ease type.
 */
using UnityEngine;
using System.Collections;

public class AnimObject : MonoBehaviour {

	public AnimType _animationType;

	[System.Serializable]
	public class MovingType
	{

	}
	public enum AnimType
	{
		rotation,
		movement
	}
	public Direction direction;
	public enum Direction
	{
		x,y,z
	}
	public enum easeType
	{
		linear,
		easeInOutSine
	}
	public easeType _easeType;
	public float Value;
	public float _time;
	public float _delay;
	string DirStr;
	// Use this for initialization
	void Start () {
		DirStr=direction.ToString();
		if(_animationType==AnimType.movement)
		{
			LoopMove();
		}
		else if(_animationType==AnimType.rotation)
		{
			LoopRotation();
		}
	}

		void LoopMove()
		{
			var repair_hash = new Hashtable();
			repair_hash.Add(DirStr, Value);
			repair_hash.Add("time", _time);
			repair_hash.Add("loopType", 	iTween.LoopType.pingPong);
			repair_hash.Add("delay", _delay);
			repair_hash.Add("easeType", 	_easeType.ToString());
			
			// MoveBy takes Value as an offset, so the object swings between its start and start
			// plus Value.
			iTween.MoveBy (this.gameObject, repair_hash);
		}

		void LoopRotation()
		{
			var repair_hash = new Hashtable();
			repair_hash.Add(DirStr, Value);
			repair_hash.Add("time", _time);
			repair_hash.Add("loopType", 	iTween.LoopType.pingPong);
			repair_hash.Add("delay", _delay);
			repair_hash.Add("easeType", 	_easeType.ToString());
			
			// RotateTo takes Value as a target angle, swinging between the initial rotation and
			// that angle.
			iTween.RotateTo (this.gameObject, repair_hash);
		}
}
