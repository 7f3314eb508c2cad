/// <summary>
/// A plane that fires one rocket at the player when it spawns.
/// </summary>
public class EnemyPlaneRocketScript : EnemyScript {

	public int rocketDamage;

	public void onPlaneRocketSpawn (float pHealth, float pSpeed) {
		onSpawn (pHealth);
		RocketScript rocket = PoolHandler.Instance.getRocket (transform.position);
		rocket.transform.LookAt (Methods.getPlayer ().transform.position);
		rocket.fire (rocketDamage);
	}
}
