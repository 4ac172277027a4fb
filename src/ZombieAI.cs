using UnityEngine;

public class ZombieAI : MonoBehaviour
{
    public Transform player;
    public AnimationClip walkAnim;
    public AnimationClip[] attackAnims;
    public AnimationClip[] getHitAnims;

    public float walkSpeed;

    private NavMeshAgent zombieNavMeshAgent;
    
    bool attackPlayer;
    bool getHit;

    private float playerDamage;

    void Awake()
    {
        zombieNavMeshAgent = gameObject.GetComponent<NavMeshAgent>();
    }

    // Use this for initialization
    void Start()
    {
        zombieNavMeshAgent.speed = walkSpeed;
        zombieNavMeshAgent.destination = player.position;

        gameObject.GetComponent<Animation>().Play(walkAnim.name);

        attackPlayer = false;
        getHit = false;      
    }

    // Update is called once per frame
    void Update()
    {
        // The player may move, so the zombie heads for where it is now.
        zombieNavMeshAgent.destination = player.position;
        if (!attackPlayer)
        {
            // Move applies the offset directly. Forward × deltaTime × walkSpeed gives walkSpeed
            // units per second.
            zombieNavMeshAgent.Move(transform.forward * Time.deltaTime * walkSpeed);

            Debug.Log("Moving with speed: " + walkSpeed);
        }
    }
}
