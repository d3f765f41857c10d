/*
 * Restarts every ParticleSystem and legacy Animation under this object, including inactive
 * children, in one of two modes: looping or playing once. Start plays everything once, and both
 * modes can also be run from the component's context menu in the Inspector.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayOnce();
	}
	
	[ContextMenu("Play Loop")]
	public void PlayLoop() {
		// Passing true also collects components on inactive children, so disabled effects are
		// reconfigured as well and play once they become active.
		ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
		foreach(ParticleSystem particleSystem in particleSystems) {
			particleSystem.loop = true;
			particleSystem.Play();
		}
		
		Animation[] animations = GetComponentsInChildren<Animation>(true);
		foreach(Animation animation in animations) {
			animation.wrapMode = WrapMode.Loop;
			animation.Play();
		}
	}
	
	[ContextMenu("Play Once")]
	public void PlayOnce() {
		ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
		foreach(ParticleSystem particleSystem in particleSystems) {
			particleSystem.loop = false;
			particleSystem.Play();
		}
		
		Animation[] animations = GetComponentsInChildren<Animation>(true);
		foreach(Animation animation in animations) {
			animation.wrapMode = WrapMode.Once;
			animation.Play();
		}
	}
}
