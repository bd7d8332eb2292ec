/*
 * Entering its animator state plays SoundFile on the AudioSource sharing the animator's
 * GameObject, replacing that source's clip.
 */
using UnityEngine;

public class PlayerStateBehavior : StateMachineBehaviour 
{


	public AudioClip SoundFile;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		animator.gameObject.GetComponent<AudioSource>().clip = SoundFile;
		animator.gameObject.GetComponent<AudioSource>().Play();

	}


}
