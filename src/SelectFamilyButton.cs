/*
 * Walks one family-member GameObject toward a shared target at a constant speed. A movement method
 * activates the member, makes it the moving one and raises moveFlag; Update then steps it each
 * frame until it reaches the target and clears the flag.
 */
using System;
using UnityEngine;


[System.Serializable]
public class SelectFamilyButton : MonoBehaviour
{
    public GameObject selected_family_member;
    public Transform target;
    public bool moveFlag;
    public float speed;
    public virtual void Start()
	{
	}

    // Update is called once per frame
    public virtual void Update()
	{
		if(moveFlag==true)
		{
			// speed is in units per second, e.g. speed 2 at 0.02 s per frame moves 0.04 units per
			// frame; MoveTowards never overshoots, so a positive speed eventually satisfies the
			// equality check below.
			var step = speed * Time.deltaTime; // calculate distance to move
			selected_family_member.transform.position = Vector3.MoveTowards(selected_family_member.transform.position, target.position, step);
			if(selected_family_member.transform.position == target.position)
				moveFlag=false;
			
		}
	}


    /// <summary>
    /// All five movement methods behave the same; a new call switches which object moves, leaving
    /// the previous one wherever it stopped.
    /// </summary>
    public virtual void fatherMovement(GameObject father)
	{
		moveFlag=true;
		father.SetActive(true);
		selected_family_member=father;
	}
	public virtual void motherMovement(GameObject mother)
	{
		moveFlag=true;
		mother.SetActive(true);
		selected_family_member=mother;
	}
	public virtual void wifeMovement(GameObject wife)
	{
		moveFlag=true;
		wife.SetActive(true);
		selected_family_member=wife;
	}
	public virtual void sonMovement(GameObject son)
	{
		moveFlag=true;
		son.SetActive(true);
		selected_family_member=son;
	}
	public virtual void daughterMovement(GameObject daughter)
	{
		moveFlag=true;
		daughter.SetActive(true);
		selected_family_member=daughter;
	}
}
