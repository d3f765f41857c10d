/*
 * Toggles two effect objects: both start hidden, the compose burst is switched off then on so it
 * restarts even when already active, and the ring is shown or hidden on request.
 */
using UnityEngine;

public class EquipComposeUIFX : MonoBehaviour {
    public GameObject fx_hecheng;
    public GameObject fx_hecheng_ring;

    private void Awake() {
        if ( fx_hecheng != null ) {
            fx_hecheng.SetActiveRecursively ( false );
        }
		
		if ( fx_hecheng_ring != null ) {
            fx_hecheng_ring.SetActiveRecursively ( false );
        }
    }

    public void PlayHechen() {
		if ( fx_hecheng != null ) {
			fx_hecheng.SetActiveRecursively(false);
			fx_hecheng.SetActiveRecursively(true);
		}
	}
	
	public void PlayHechenring() {
		if ( fx_hecheng_ring != null ) {
			fx_hecheng_ring.SetActiveRecursively(true);
		}
	}	
	
	public void HideHechenring() {
		if ( fx_hecheng_ring != null ) {
		fx_hecheng_ring.SetActiveRecursively(false);
		}
	}
}
