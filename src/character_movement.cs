/*
 * Moves the object back and forth between target1 and target2, with flag marking the leg toward
 * target1.
 */
using UnityEngine;

[System.Serializable]
public class character_movement : MonoBehaviour
{	public Transform target1;
	
	public Transform target2;
	
	public float speed;
	
	public bool flag;
	
	public character_movement()
	{
		flag = true;
	}
	
	public virtual void Start (){}
	
	public virtual void Update()
	{
		var step = speed * Time.deltaTime;
		// On reaching target1, flag clears and the else branch runs every frame, forcing rotation
		// to zero while heading to target2.
		if(transform.position != target1.position && flag == true)
			this.transform.position = Vector3.MoveTowards(transform.position,target1.position,step);
		else	
		{
			flag = false;
			transform.eulerAngles = new Vector3(0,0,0);
			if(transform.position != target2.position)
			 	transform.position = Vector3.MoveTowards(transform.position,target2.position,step);
			else
			{
				// Setting flag back sends the next frame toward target1, and the 180-degree turn
				// persists for that whole leg.
				flag = true;
				transform.eulerAngles = new Vector3(0,180,0);
			}
		}
	}
	public virtual void Main(){}
}
