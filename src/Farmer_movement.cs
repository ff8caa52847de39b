/*
 * Moves the object toward target at speed units per second and activates dialouge_box on arrival,
 * calling SetActive again every frame it stays there.
 */
using UnityEngine;

[System.Serializable]
public class Farmer_movement : MonoBehaviour
{	public Transform target;
	public float speed;
	public GameObject dialouge_box;
	
	private bool onceFlag;
	
	public Farmer_movement()
	{
		onceFlag = true;
	}
	
	public virtual void Start (){}
	
	public virtual void Update()
	{
		float step = speed * Time.deltaTime;
		// MoveTowards never overshoots, so the position eventually equals target exactly and the
		// equality test succeeds.
		transform.position = Vector3.MoveTowards(transform.position,target.position,step);
		if(transform.position == target.position){
			dialouge_box.SetActive(true);
			if(onceFlag == true){
				onceFlag = false;
			}
		}
		
	}
	public virtual void Main(){}
}
