using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on each deer beside AIAnimal. Lion sets attackMove and starts attack().
/// </summary>
public class EnemyHealthSystem : MonoBehaviour {

	public float attackMove;
	public float health = 4f;

	public IEnumerator attack()
	{
		AIAnimal animal = GetComponent<AIAnimal>();
		animal.playerOnSight = true;
		// The blow lands after this wait. A deer that left the trigger meanwhile has attackMove 0.
		yield return new WaitForSeconds(0.5f);
		health -= attackMove;
		if (health <= 0 && !animal.dead)
		{
			animal.dead = true;
			GetComponent<NavMeshAgent>().Stop();
			animal.DeadAnimal();
		}
	}
}
