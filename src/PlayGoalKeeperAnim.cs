/*
 * When a layer-10 collider enters this trigger, plays the goalkeeper animation state named after
 * this object, then hides the area group.
 */
using UnityEngine;

public class PlayGoalKeeperAnim : MonoBehaviour {
	public GameObject AreasGO;
	public GameObject GoalKeeperGO;


	void OnTriggerEnter(Collider other) {
		if (other.gameObject.layer == 10) {
			string AreaName = this.gameObject.name;
			GoalKeeperGO.GetComponent<Animator> ().Play (AreaName);
			AreasGO.gameObject.SetActive (false);
		}

	}
}
