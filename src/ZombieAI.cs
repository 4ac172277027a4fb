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
        // The destination is taken once from the player's position at start, so later player
        // movement is not followed.
        zombieNavMeshAgent.destination = player.position;

        gameObject.GetComponent<Animation>().Play(walkAnim.name);

        attackPlayer = false;
        getHit = false;      
    }

    // Update is called once per frame
    void Update()
    {
        if (!attackPlayer)
        {
            // Move applies the offset directly. Forward × deltaTime × walkSpeed gives walkSpeed
            // units per second.
            zombieNavMeshAgent.Move(transform.forward * Time.deltaTime * walkSpeed);

            Debug.Log("Moving with speed: " + walkSpeed);
        }
    }
}
