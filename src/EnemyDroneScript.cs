public class EnemyDroneScript : EnemyScript {

	public void onDroneSpawn (float pHealth, float pSpeed) {
		onSpawn (pHealth);
	}
}
