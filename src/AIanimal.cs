/*
 * Drives an animal with a NavMeshAgent. While playerOnSight is false it patrols the children of
 * one waypoint object in a loop at walking speed. Once playerOnSight is true it either keeps its
 * distance from Player or closes in on it at running speed, depending on type. Animation clips are
 * looked up by position, with slots 1, 2 and 3 used for walking, running and death; playerOnSight,
 * dead and Player are set from outside.
 */
using UnityEngine;

public class AIAnimal : MonoBehaviour {
	
	private GameObject waypoint;
	private int NextDest;
	private NavMeshAgent agent;
	public bool playerOnSight;
	public GameObject Player;

	public enum AnimalType{
		Fleet, attack
	}
	public AnimalType type;
	
	public float walkSpeed;
	public float runSpeed;
	public bool dead;
	string[] animationName;
	
	TrollyManagement LevelData;
	public int waypointsNumber;

	GameObject[] waypoints;

    // Initialization
    void Start () {
        dead = false;
		agent = GetComponent<NavMeshAgent> (); 
		playerOnSight = false;
		getAnimationNames(GetComponent<Animation>());

		waypoint = GameObject.FindGameObjectWithTag("wayPoint");

		LevelData =(TrollyManagement ) FindObjectOfType(typeof(TrollyManagement));


		waypoints = GameObject.FindGameObjectsWithTag("wayPoint");
	
		foreach(GameObject wayPoint in waypoints)
		{
			string wp = wayPoint.name;
			string[] separetedWayPoint = wp.Split('_');
			// The text after the first '_' is parsed as an int, so a name such as Path_3 matches
			// waypointsNumber 3; the last match wins, and with no match the first tagged object
			// stays selected.
			int num = int.Parse(separetedWayPoint[1]);
			if(num == waypointsNumber)
			{
				waypoint = wayPoint;
			}
		}
		// The patrol starts at a random child index.
		NextDest = Random.Range(0, waypoint.transform.childCount);
	}

	// Update is called once per frame
	void Update () {
		if (playerOnSight == false && dead == false) {
			// A new target is set only within 0.5 units of the current one, once its path is ready.
			// The index wraps, so with 4 children it goes 3 -> 0.
			if (!agent.pathPending && agent.remainingDistance < 0.5f) {
				agent.SetDestination (waypoint.transform.GetChild(NextDest).transform.position);
				NextDest = (NextDest + 1) % waypoint.transform.childCount;
			}
			if(agent.remainingDistance > 0.5f)
			{
				GetComponent<Animation>().CrossFade(animationName[1]);
			}
			if(GetComponent<Animation>().IsPlaying(animationName[1]))
			{
				// Speed changes only once the crossfade has made the walk clip play.
				agent.speed = walkSpeed;
			}
            
		} else if (playerOnSight == true && dead == false) {
           
            if(type == AnimalType.Fleet)
            {
                Vector3 dirToPlayer = transform.position - Player.transform.position;
                // Picks the point 8 units from the player on the animal's side: player at the
                // origin, animal at (3,0,0) gives a target of (8,0,0).
                agent.SetDestination(Player.transform.position + dirToPlayer.normalized * 8);
            }
            else if(type == AnimalType.attack)
            {
				Vector3 dirToPlayer = Player.transform.position - transform.position;
				// Stops 1.5 units short of the player on the animal's side: animal at (3,0,0),
				// player at the origin gives (1.5,0,0).
				agent.SetDestination(Player.transform.position - dirToPlayer.normalized * 1.5f);
			}
			
			if(agent.remainingDistance >0.5f)
			{
				GetComponent<Animation>().CrossFade(animationName[2]);
			}
			if(GetComponent<Animation>().IsPlaying(animationName[2]))
			{
				agent.speed = runSpeed;
			}
		}

	}
	void getAnimationNames(Animation anim)
	{
		// Slots fill in the order the Animation component enumerates its clips, and slot 0 is
		// never read here.
		animationName = new string[4];

		int i = 0;

		foreach (AnimationState state in anim)
		{
			animationName[i] = state.name;
			i++;
		}
	}

	public void DeadAnimal()
	{
		GetComponent<Animation>().CrossFade(animationName[3]);
	}

}
