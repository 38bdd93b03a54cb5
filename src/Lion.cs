using UnityEngine;

/// <summary>
/// Damages a deer only if the attack clip is playing when the deer enters the trigger.
/// Otherwise attack() must be called later while the deer is still inside.
/// </summary>
public class Lion : MonoBehaviour {

    public float attackMode;    

    EnemyHealthSystem healthSystem;
    public GameObject attackParticle;
    public GameObject attackPariclePostion;

    public bool attackReady;

    // Use this for initialization
    void Start () {
        attackMode = 0;
    }

    void OnCollisionEnter(Collision collision)
    {
    }
    void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.tag == "deer")
        {
            healthSystem = collider.gameObject.GetComponent<EnemyHealthSystem>();
            attackReady = true;

            if (transform.GetComponentInChildren<Animation>().IsPlaying("bear_attack"))
            {
                attack();
            }
        }
    }
    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "deer")
        {
            Debug.Log(collider.gameObject.name);
            if (healthSystem == null || healthSystem != collider.gameObject.GetComponent<EnemyHealthSystem>())
                return;

            // Clears the leaving deer's attackMove before dropping the reference, so a deer that has
            // left keeps no attack value. Another deer leaving changes nothing.
            healthSystem.attackMove = 0;
            healthSystem = null;
            attackReady = false;
        } 
    }

    public void attack()
    {
        // This does nothing if no deer is in range.
        if (healthSystem)
        {
            // The effect is parented to the lion and removed after 1 second.
            GameObject attackMe = Instantiate(attackParticle, attackPariclePostion.transform.position, attackPariclePostion.transform.rotation) as GameObject;
            attackMe.transform.parent = transform;
            Destroy(attackMe, 1f);
            // attackMove stays set until the deer leaves the trigger.
            healthSystem.attackMove = attackMode;
            StartCoroutine(healthSystem.attack());
            attackReady = false;
        }
    }
   
}
