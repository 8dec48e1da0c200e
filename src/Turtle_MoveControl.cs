/*
 * In LateUpdate, after every Update has set speeds, forces the agent's speed to 0 while
 * BlockStepOnOrder.wrong_Number is below 6.
 */
using UnityEngine;

public class Turtle_MoveControl : MonoBehaviour
{
    private NavMeshAgent m_TurtleNav;

    // Use this for initialization
    void Start()
    {
        m_TurtleNav = GetComponent<NavMeshAgent>();
    }

    void LateUpdate()
    {
        if (BlockStepOnOrder.wrong_Number <6)
        {
            m_TurtleNav.speed = 0;
        }
    }
}
