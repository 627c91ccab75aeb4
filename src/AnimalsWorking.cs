/*
 * Drives an animal's Animator and NavMeshAgent from inspector flags and from its distance to the
 * Player object. Start copies the five behaviour flags into Animator bools and sets the agent
 * speed from them. Each frame, a living animal tagged "Flesh" chases the player within 25 units.
 * Within 3 units it attacks once and raises the player-died event. Die stops the agent and sets
 * the flag that blocks both checks.
 */
using UnityEngine.SceneManagement;
using UnityEngine.AI;
using UnityEngine;
using DG.Tweening;





public class AnimalsWorking : MonoBehaviour {


    float distance;
    public bool isWalk; //Walk
    public bool isRun; //Run
    public bool isAttack;//Attack
    public bool isEat;//Eat
    public bool isIdle;//Idle

    public GameObject Player;

    bool AttackNow;
    bool ReadyForAttack;

    public float walkSpeed;

    bool Dead = false;
    
    // Use this for initialization
    void Start () {
        GetComponent<Animator>().SetBool("IsRun", isRun);
        GetComponent<Animator>().SetBool("IsWalk", isWalk);
        GetComponent<Animator>().SetBool("IsAttack", isAttack);
        GetComponent<Animator>().SetBool("IsEat", isEat);
        GetComponent<Animator>().SetBool("IsIdle", isIdle);
        
        


        // A walking animal uses the inspector speed and a running one uses a fixed 5. Otherwise
        // the agent is stopped at speed 0. If both flags are set, walk wins.
        if (isWalk)
        {
            GetComponent<NavMeshAgent>().speed = walkSpeed;
        }
        else if (isRun)
        {
            GetComponent<NavMeshAgent>().speed = 5;
        }
        else
        {
            GetComponent<NavMeshAgent>().speed = 0;
            GetComponent<NavMeshAgent>().Stop();
        }
       

    }
	
	// Update is called once per frame
	void Update () {
           


        distance = Vector3.Distance(transform.position, Player.transform.position);
        
        // The attack branch is tested first, so inside 3 units it takes over. AttackNow then
        // blocks both branches, so the event is raised only once. At distance 10, the chase branch
        // runs every frame and re-targets the player's current position.
        if(distance <= 3 && !AttackNow && tag == "Flesh" && !Dead)
        {
            AttackNow = true;
            TriggerAnimation("IsAttack", true, null);
            EventManager.OnPlayerDied(); //ON PLAYER DEAD EVENT 
            GetComponent<AudioSource>().enabled = true;

            
        }        
      
     
        else if(distance <= 25 && !Dead && tag == "Flesh" && !AttackNow)
        {
            TriggerAnimation("IsRun", true, Player);
        }




    }

    /// <summary>
    /// A non-null destination sends the agent there at speed 5. A null destination sends it to the
    /// world origin and stops it.
    /// </summary>
    void TriggerAnimation(string str,bool temp,GameObject destination)
    {
        GetComponent<Animator>().SetBool(str, temp);
        if (destination != null)
        {
            Debug.Log("running yeah");
            GetComponent<NavMeshAgent>().SetDestination(destination.transform.position);
            GetComponent<NavMeshAgent>().speed = 5;
        }
        else
        {
            Debug.Log("not running y?");
            GetComponent<NavMeshAgent>().SetDestination(Vector3.zero);
            GetComponent<NavMeshAgent>().Stop();
           
        }
       
    }



    void Die()
    {
        Debug.Log("dieeeeeeeee");
        Dead = true;
        GetComponent<NavMeshAgent>().SetDestination(Vector3.zero);
        GetComponent<NavMeshAgent>().Stop();

    }

}
