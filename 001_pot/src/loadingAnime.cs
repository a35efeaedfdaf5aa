/*
 * Steps an Animator's "state" through 0, 1 and 2, moving on once end has been called more than
 * loop times.
 */
using UnityEngine;

public class loadingAnime : MonoBehaviour
{
	int count = 0;
	int state = 0;
	[SerializeField] int loop = 3;

	void end(){
		count++;
		// With loop 3, the first three calls only count up, and the fourth advances state and
		// resets count.
		if( loop < count){
			count = 0;
			state = (state+1)%3;
			gameObject.GetComponent<Animator>().SetInteger("state",state);
		}
	}
}
