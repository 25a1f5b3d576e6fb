using UnityEngine;
using UnityEngine.AI;



public class inimigo : MonoBehaviour
{
    public Transform target;
    public NavMeshAgent agente;
    

    void Start()
    {
        
    }

    void Update()
    {
        // While the agent is awake the path is re-requested every frame, so the chase follows
        // the target's current position.
        if (agente.enabled)
            agente.destination = target.position;
    }
}
