/*
 * Spawns particle-effect prefabs at world positions and schedules each copy for destruction. Other
 * scripts reach it through the static Instance, as kekkaGamen does for fireworks. Fireworks spawns
 * three systems for colour 0, 1 or 2, and FireworksPellanex spawns one. Any other number spawns
 * nothing.
 */
using UnityEngine;

public class SpecialEffectsHelper : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so the last object to run Awake owns it.
	/// </summary>
	public static SpecialEffectsHelper Instance;
	public ParticleSystem ExplosionEffect;
	public ParticleSystem ExplosionEndEffect;
	public ParticleSystem FireworksEffectY_1;
	public ParticleSystem FireworksEffectY_2;
	public ParticleSystem FireworksEffectY_3;
	public ParticleSystem FireworksEffectB_1;
	public ParticleSystem FireworksEffectB_2;
	public ParticleSystem FireworksEffectB_3;
	public ParticleSystem FireworksEffectR_1;
	public ParticleSystem FireworksEffectR_2;
	public ParticleSystem FireworksEffectR_3;
	public ParticleSystem FireworksEffectPellanex1;
	public ParticleSystem FireworksEffectPellanex2;
	public ParticleSystem FireworksEffectPellanex3;
	public ParticleSystem SrankEffect;
	
	void Awake () {
		if (Instance != null)
		{
		}
		Instance = this;
	}
	
	public void ExplosionP (Vector3 position) {
		instantiate(ExplosionEffect, position);
	}
	
	public void ExplosionEndP (Vector3 position) {
		instantiate(ExplosionEndEffect, position);
	}
	
	public void SrankP (Vector3 position) {
		instantiate(SrankEffect, position);
	}
	
	public void Fireworks(Vector3 position, int num){//0:黄色　1：青色　2：赤色
		if(num == 0){
			instantiate(FireworksEffectY_1, position);
			instantiate(FireworksEffectY_2, position);
			instantiate(FireworksEffectY_3, position);
		}
		if(num == 1){
			instantiate(FireworksEffectB_1, position);
			instantiate(FireworksEffectB_2, position);
			instantiate(FireworksEffectB_3, position);
		}
		if(num == 2){
			instantiate(FireworksEffectR_1, position);
			instantiate(FireworksEffectR_2, position);
			instantiate(FireworksEffectR_3, position);
		}
	}
	public void FireworksPellanex(Vector3 position, int num){
		if(num == 0){
			instantiate(FireworksEffectPellanex1, position);
		}
		if(num == 1){
			instantiate(FireworksEffectPellanex2, position);
		}
		if(num == 2){
			instantiate(FireworksEffectPellanex3, position);
		}
	}
	
	/// <summary>
	/// Each copy spawns with no rotation and is destroyed after its startLifetime in seconds.
	/// </summary>
	private ParticleSystem instantiate(ParticleSystem prefab, Vector3 position) {
	    ParticleSystem newParticleSystem = Instantiate(
	      prefab,
	      position,
	      Quaternion.identity
	    ) as ParticleSystem;
	
	    // Make sure it will be destroyed
	    Destroy(
	      newParticleSystem.gameObject,
	      newParticleSystem.startLifetime
	    );
	
	    return newParticleSystem;
	}
}
