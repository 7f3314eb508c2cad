/*
 * Builds the rocket, ship-rocket and fire-effect pools in Awake and publishes itself as Instance,
 * so other scripts can spawn from those pools by position.
 */
using UnityEngine;

public class PoolHandler : MonoBehaviour {

	public RocketScript rocketPrefab;

	public ShipRocketScript shipRocketPrefab;

	public FireEffectParticleScript fireEffectPrefab;

	public static PoolHandler Instance { get; private set; }

	public int rocketQuantity;

	public int fireEffectQuantity;

	void Awake()
	{
		Instance = this;

		ObjectPool.CreatePool<RocketScript>(rocketPrefab,rocketQuantity);

		// The ship-rocket pool has a fixed size of 2, while the other two pools take their sizes
		// from the inspector fields.
		ObjectPool.CreatePool<ShipRocketScript>(shipRocketPrefab,2);

		ObjectPool.CreatePool<FireEffectParticleScript>(fireEffectPrefab,fireEffectQuantity);
	}

	public RocketScript getRocket(Vector3 position)
	{
		return ObjectPool.Spawn<RocketScript>(rocketPrefab,position);
	}

	public ShipRocketScript getShipRocket(Vector3 position)
	{
		return ObjectPool.Spawn<ShipRocketScript>(shipRocketPrefab,position);
	}

	public FireEffectParticleScript getFireEffect(Vector3 position)
	{
		return ObjectPool.Spawn<FireEffectParticleScript>(fireEffectPrefab,position);
	}
}
