/*
 * Declares a private firstpoint field and an empty Main, with no per-frame behaviour.
 */
using UnityEngine;

[System.Serializable]
public class camer_Touch : MonoBehaviour
{
	private Vector3 firstpoint;
	public virtual void Main(){}
}
