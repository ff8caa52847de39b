/*
 * Types a fixed greeting into dialouge_Text one character at a time from Start. Awake publishes
 * the instance through the static this_object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

[System.Serializable]
public class GuideGreeting : MonoBehaviour
{	public Text dialouge_Text;
	
	[System.NonSerialized] public static GuideGreeting this_object;
	
	public bool firstTimeFlag;
	
	public GuideGreeting()
	{
		firstTimeFlag = true;
	}
	
	public virtual void Awake()
	{
		this_object = this;
	}
	
	
	public virtual void Start()
	{
			StartCoroutine(Tell_dialouge("Hi,i am your gudier for \n krishi Lakshimi click YES to \n proceed with the guide\n and NO to cancel the guide"));
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual IEnumerator Tell_dialouge(string dialougs)
	{
		// Starts as null; appending a char to a null string yields that character alone, so the
		// first update shows one letter.
		string dialouge = null;
		for(var i=0; i<dialougs.Length; i++){
		dialouge += dialougs[i];
		// The wait comes before each display, so the first letter appears after 0.08 s and a
		// 100-character text takes about 8 seconds.
		yield return new WaitForSeconds(0.08f);
		dialouge_Text.text = string.Empty+dialouge;
		}
	}
	
	public virtual void Main()
	{
	}
}
