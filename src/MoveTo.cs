/*
 * Each frame it sets this object's NavMeshAgent destination to the goal's position, so the agent
 * follows a moving goal.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.AI;

public class MoveTo : MonoBehaviour
{       
  public Transform goal;
   public static bool isComp;
   NavMeshAgent agent;

    void Start()
    {
      agent = GetComponent<NavMeshAgent>();
      isComp=false;
    }

    void Update()
    {
        agent.destination = goal.position;
    }
}
