/// <summary>
/// A ship that fires rockets at the player from when it spawns until it dies.
/// </summary>
public class EnemyShipScript : EnemyScript {

	public void onShipSpawn (float pHealth, float pSpeed) {
		onSpawn (pHealth);
		GetComponent<ShipFireScript> ().startFiring ();
	}

	protected override void onDeath () {
		GetComponent<ShipFireScript> ().stopFiring ();
	}
}
